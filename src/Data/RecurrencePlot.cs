/*
 * Builds a recurrence plot from a time series read through a DataFileManager and derives
 * recurrence quantification scores from it. Settings live in properties that clamp each other, or
 * are checked all at once by SetAllValues. Process reads the window from Start to End into
 * delay-embedded vectors (or one vector per row of a multi-column file). It then computes pairwise
 * distances with the chosen norm and thresholds them by Radius into a recurrence matrix, and with
 * a non-negative radius scans diagonal and vertical runs to fill RR, DET, L, the entropies and the
 * other score properties. DrawRecurrencePlot and Dimension read the matrix Process leaves, so they
 * need Process to have run first. Cross and joint plots compare against OtherVectors, which must
 * be set before the type can leave Normal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using WinRQA.Properties;

namespace WinRQA.Data
{
    /// <summary>
    /// Recurrence Plot Definition.
    /// </summary>
    public class RecurrencePlot
    {
        /// <summary>
        /// Type of distance norm.
        /// </summary>
        public enum Norm
        {
            /// <summary>
            /// Euclidean.
            /// </summary>
            Euclidean,

            /// <summary>
            /// Minimum.
            /// </summary>
            Minimum,

            /// <summary>
            /// Maximum.
            /// </summary>
            Maximum
        }

        /// <summary>
        /// Type of plot.
        /// </summary>
        public enum PlotType
        {
            /// <summary>
            /// Normal.
            /// </summary>
            Normal,

            /// <summary>
            /// Cross.
            /// </summary>
            Cross,

            /// <summary>
            /// Joint.
            /// </summary>
            Joint
        }

        /// <summary>
        /// Type of rescaling.
        /// </summary>
        public enum Rescaling
        {
            /// <summary>
            /// None.
            /// </summary>
            None,

            /// <summary>
            /// Normalize by mean.
            /// </summary>
            Mean,

            /// <summary>
            /// Normalize by Maximum.
            /// </summary>
            Max
        }

        #region Members

        /// <summary>
        /// Source of the samples; Process opens and closes it on each call, and its Samples and
        /// Dimension bound every window setter.
        /// </summary>
        DataFileManager _data = null;

        /// <summary>
        /// A negative radius, the default -1, makes Process store a scaled distance level per cell
        /// instead of a 0/255 recurrence flag, and skips all scores.
        /// </summary>
        float   _radius = -1;
        int     _delay = 1;
        int     _embed = 3;
        int     _line = 2;
        int     _vline = 2;
        int     _trendK = 10;

        /// <summary>
        /// Inclusive indices, relative to the file, of the first samples of the first and last
        /// vectors; Range counts the vectors from one to the other.
        /// </summary>
        int     _start = 0;
        int     _end = 0;

        /// <summary>
        /// Window of the other series, read through OStart and OEnd only when the type is Cross or
        /// Joint; stored without clamping.
        /// </summary>
        int     _ostart = 0;
        int     _oend = 0;

        Norm            _norm = Norm.Euclidean;
        Rescaling       _rescaling = Rescaling.None;
        PlotType        _type = PlotType.Normal;

        /// <summary>
        /// Largest and mean pairwise distance from the last Process; the J pair holds the same for
        /// the other series of a joint plot. Rescale divides by them.
        /// </summary>
        float   _maxDistance = 0;
        float   _meanDistance = 0;
        float   _maxJDistance = 0;
        float   _meanJDistance = 0;

        /// <summary>
        /// Range rows, one per vector, by _embed columns.
        /// </summary>
        float[,]    _vectors = null;
        /// <summary>
        /// Assigned from outside. A cross plot reads ORange rows and _embed columns of it, a joint
        /// plot Range rows.
        /// </summary>
        float[,]    _ovectors = null;
        /// <summary>
        /// Cells are indexed [other or first, own]; a cross plot fills ORange by Range, Normal and
        /// Joint fill both halves of a symmetric Range by Range matrix.
        /// </summary>
        float[,]    _dMatrix = null;
        /// <summary>
        /// Per cell: 0 for a recurrence, 255 for none, or a colour level from 0 to ColorRange when
        /// the radius is negative. For Normal and Joint only cells [j, i] with j &gt;= i are
        /// written.
        /// </summary>
        int[,]      _rMatrix = null;

        /// <summary>
        /// Threshold for the other series' rescaled distances in a joint plot.
        /// </summary>
        float _jRadius = 0;

        #endregion

        /// <summary>
        /// Creates a Recurrence Plot over a data file.
        /// </summary>
        /// <param name="data">Data file to analyse.</param>
        public RecurrencePlot(DataFileManager data)
        {
            _data = data;
            // Start comes first: with _end still 0 its setter clamps any value to 0.
            Start = 0;

            // One-column data is delay-embedded. With the defaults (embed 3, delay 1) and 1000
            // samples, End asks for 997 and the setter's bound 1000-1-2 = 997 accepts it, so the
            // last vector ends on sample 999.
            if (data.Dimension == 1)
            {
                End = data.Samples - _embed * _delay;
            }
            else
            {
                // A multi-column file uses each row as a vector of Dimension coordinates, so no
                // delay applies and the window may run to the last row.
                _embed = data.Dimension;
                _delay = 0;
                End = data.Samples - 1;
            }
        }

        #region Results

        /// <summary>
        /// Cleared at the start of Process and set only at its end, so it stays false if Process
        /// throws.
        /// </summary>
        public bool    Processed { get; private set; } = false;

        public bool    ColorScheme { get; set; } = false;

        /// <summary>
        /// Top level of the distance scale: 255 for grey, 1785 for the seven colour ramps of
        /// GetPointColor.
        /// </summary>
        public float   ColorRange
        {
            get
            {
                return ColorScheme ? 255f * 7f : 255f;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stored without clamping; any negative value selects the distance-level plot.
        /// </summary>
        public float   Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        /// <summary>
        /// With Samples 1000, End 990 and embed 3 the bound is (1000-990)/2 = 5, so asking for 8
        /// gives 5; the result is never below 1.
        /// </summary>
        public int     Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                // Keeps the last delayed sample inside the file. An embedding of 1 uses no delay,
                // so it sets no bound.
                _delay = Math.Max(1, _embed > 1 ? Math.Min(value, (_data.Samples - End) / (_embed - 1)) : value);
            }
        }

        /// <summary>
        /// With Samples 1000, End 990 and delay 5 the bound is 1 + 10/5 = 3; asking for 0 gives 1.
        /// </summary>
        public int     Embed
        {
            get
            {
                return _embed;
            }
            set
            {
                // A file of several columns has no delay, which sets no bound.
                _embed = Math.Max(1, _delay > 0 ? Math.Min(value, 1 + (_data.Samples - End) / _delay) : value);
            }
        }

        /// <summary>
        /// Minimum diagonal line length Process counts, kept within 2..Range; because the bound is
        /// Range, set the window first.
        /// </summary>
        public int     Line
        {
            get
            {
                return _line;
            }
            set
            {
                _line = Math.Max(2, Math.Min(value, Range));
            }
        }

        /// <summary>
        /// Minimum vertical line length, with the same bounds as Line.
        /// </summary>
        public int     VLine
        {
            get
            {
                return _vline;
            }
            set
            {
                _vline = Math.Max(2, Math.Min(value, Range));
            }
        }

        /// <summary>
        /// How many diagonals next to the main one feed TREND, kept within 2..Range.
        /// </summary>
        public int     TrendK
        {
            get
            {
                return _trendK;
            }
            set
            {
                _trendK = Math.Max(2, Math.Min(value, Range));
            }
        }

        /// <summary>
        /// Keeps at least ten samples before End: with End 100, asking for 95 gives 90.
        /// </summary>
        public int     Start
        {
            get
            {
                return _start;
            }
            set
            {
                _start = Math.Max(0, Math.Min(value, _end - 10));
            }
        }

        /// <summary>
        /// Clamped on both sides; if the upper bound falls below Start + 10, the Max applied last
        /// wins and End becomes Start + 10.
        /// </summary>
        public int     End
        {
            get
            {
                return _end;
            }
            set
            {
                // The last vector's final coordinate, at end + delay*(embed-1), must stay within
                // the file, whose last sample is Samples - 1.
                _end = Math.Max(_start + 10, Math.Min(value, _data.Samples - 1 - _delay * (_embed - 1)));
            }
        }

        /// <summary>
        /// In a Normal plot the other window is the plot's own, so this reads and writes _start
        /// with Start's clamp; otherwise it holds the other series' start unchecked.
        /// </summary>
        public int     OStart
        {
            get
            {
                return _type == PlotType.Normal ? _start : _ostart;
            }
            set
            {
                if (_type == PlotType.Normal)
                    _start = Math.Max(0, Math.Min(value, _end - 10));
                else
                    _ostart = value;
            }
        }

        /// <summary>
        /// Mirrors OStart: in a Normal plot it is End with End's clamp, otherwise the other series'
        /// end unchecked.
        /// </summary>
        public int     OEnd
        {
            get
            {
                return _type == PlotType.Normal ? _end : _oend;
            }
            set
            {
                if (_type == PlotType.Normal)
                    _end = Math.Max(_start + 10, Math.Min(value, _data.Samples - 1 - _delay * (_embed-1)));
                else
                    _oend = value;
            }
        }

        /// <summary>
        /// Inclusive count of vectors: Start 0 and End 99 give 100.
        /// </summary>
        public int     Range
        {
            get
            {
                return 1 + (_end - _start);
            }
        }

        public int     ORange
        {
            get
            {
                return 1 + (OEnd - OStart);
            }
        }

        /// <summary>
        /// Reads the recurrence matrix, so it throws NullReferenceException until Process has run;
        /// width is the first index, ORange for a cross plot.
        /// </summary>
        public Size    Dimension
        {
            get
            {
                return new Size(_rMatrix.GetLength(0), _rMatrix.GetLength(1));
            }
        }

        public Norm        DistanceNorm
        {
            get
            {
                return _norm;
            }
            set
            {
                _norm = value;
            }
        }

        public Rescaling   RescalingPlot
        {
            get
            {
                return _rescaling;
            }
            set
            {
                _rescaling = value;
            }
        }

        public PlotType    TypeofPlot
        {
            get
            {
                return _type;
            }
            set
            {
                // A cross or joint plot needs the other vectors, so the type leaves Normal only
                // while they are present; it can always return to Normal.
                if (value == PlotType.Normal || _ovectors != null)
                    _type = value;
            }
        }

        public float[,]    Vectors
        {
            get
            {
                return _vectors;
            }
        }

        public float[,]    OtherVectors
        {
            get
            {
                return _ovectors;
            }
            set
            {
                _ovectors = value;
            }
        }

        /// <summary>
        /// Negative values become 0.
        /// </summary>
        public float       JointRadius
        {
            get
            {
                return _jRadius;
            }
            set
            {
                _jRadius = Math.Max(0, value);
            }
        }

        #endregion

        #region Rescaling

        /// <summary>
        /// Pairs each norm with its localized label for a selection list, in an order that differs
        /// from the enum's.
        /// </summary>
        public IEnumerable<NamedItem<Norm>>    Norms
        {
            get
            {
                yield return new NamedItem<Norm>(Norm.Euclidean, UIResources.ENU_EUCLIDEAN);
                yield return new NamedItem<Norm>(Norm.Maximum, UIResources.ENU_MAXIMUM);
                yield return new NamedItem<Norm>(Norm.Minimum, UIResources.ENU_MINIMUM);
            }
        }

        /// <summary>
        /// Same pairing for the rescaling choices, again in its own order.
        /// </summary>
        public IEnumerable<NamedItem<Rescaling>> RescalingOptions
        {
            get
            {
                yield return new NamedItem<Rescaling>(Rescaling.None, UIResources.ENU_NONE);
                yield return new NamedItem<Rescaling>(Rescaling.Max, UIResources.ENU_MAX);
                yield return new NamedItem<Rescaling>(Rescaling.Mean, UIResources.ENU_MEAN);
            }
        }

        /// <summary>
        /// Once Process has found a non-zero maximum, Max rescaling makes this read 1; Mean
        /// rescaling does the same for MeanDistance.
        /// </summary>
        public float  MaxDistance
        {
            get
            {
                return Rescale(_maxDistance);
            }
        }

        public float  MeanDistance
        {
            get
            {
                return Rescale(_meanDistance);
            }
        }

        #endregion

        #region Measurements

        public float   RR { get; private set; }
        public float   DET { get; private set; }
        public float   RATIO { get; private set; }
        public float   L { get; private set; }
        public int     LMAX { get; private set; }
        public float   DIV { get; private set; }
        public float   ENTR2 { get; private set; }
        public float   ENTRe { get; private set; }
        public float   TREND { get; private set; }

        public float   LAM { get; private set; }
        public int     VMAX { get; private set; }
        public float   TT { get; private set; }

        #endregion

        /// <summary>
        /// Seed for the fold in Distance: the sum of squares and the maximum start at 0, the
        /// minimum at float.MaxValue so the first coordinate always replaces it.
        /// </summary>
        private float InitialDistance
        {
            get
            {
                switch (_norm)
                {
                    case Norm.Euclidean:    return 0;
                    case Norm.Minimum:      return float.MaxValue;
                    case Norm.Maximum:      return 0;
                }

                return 0;
            }
        }

        private float Rescale(float v, bool joint = false)
        {
            switch (_rescaling)
            {
                // Max rescaling maps distances into 0..1. Mean rescaling maps the mean distance to
                // 1. A joint plot's other series is rescaled by its own distances.
                case Rescaling.Max: return v / (joint ? _maxJDistance : _maxDistance);
                case Rescaling.Mean: return v / (joint ? _meanJDistance : _meanDistance);
            }

            return v;
        }

        /// <summary>
        /// Set the Radius of the Recurrence Graph.
        /// </summary>
        /// <param name="radius">Radius value. -1 will calculate all possible points.</param>
        /// <param name="delay">Value for delay parameter.</param>
        /// <param name="embed">Value for embed parameter.</param>
        /// <param name="start">Start position inside stream file.</param>
        /// <param name="end">End position inside stream file.</param>
        /// <param name="line">Diagonal line definition.</param>
        /// <param name="vline">Vertical line definition.</param>
        /// <param name="trendk">TREND scaling parameter.</param>
        /// <param name="norm">Distance norm.</param>
        /// <param name="rescaling">Rescaling to be done.</param>
        /// <param name="type">Type of recurrence to apply.</param>
        public void SetAllValues(float radius,
                                 int delay,
                                 int embed,
                                 int line,
                                 int vline,
                                 int trendk,
                                 int start,
                                 int end,
                                 Norm norm,
                                 Rescaling rescaling,
                                 PlotType type)
        {
            // These checks mirror the property setters but throw instead of clamping, and a delay
            // of 0 passes only for multi-column files. With Samples 1000, end 990 and embed 3, any
            // delay above 10/2 = 5 fails ERR_DELAY2.
            if (delay < 1 && _data.Dimension == 1)
                throw new Exception(UIResources.ERR_DELAY1);

            if (embed > 1 && delay > (_data.Samples - end) / (embed - 1))
                throw new Exception(UIResources.ERR_DELAY2);

            if (embed < 1)
                throw new Exception(UIResources.ERR_EMBED1);

            if (delay > 0 && embed > 1 + (_data.Samples - end) / delay)
                throw new Exception(UIResources.ERR_EMBED2);

            if (start < 0)
                throw new Exception(UIResources.ERR_START1);

            if (start > end)
                throw new Exception(UIResources.ERR_START2);

            if (end - start < 10)
                throw new Exception(UIResources.ERR_START3);

            if (end > _data.Samples - 1 - delay * (embed - 1))
                throw new Exception(UIResources.ERR_END1);

            // The window and embedding bypass their setters, whose clamps depend on one another;
            // the checks above already hold them in range.
            _radius = radius;
            _delay = delay;
            _embed = embed;
            _start = start;
            _end = end;
            // Line, VLine and TrendK clamp against Range, so they must follow _start and _end.
            Line = line;
            VLine = vline;
            TrendK = trendk;
            _norm = norm;
            _rescaling = rescaling;
            // Through the setter, Cross or Joint is ignored while OtherVectors is null, leaving
            // the previous type.
            TypeofPlot = type;
        }
        /// <summary>
        /// Return the Radius Color of the Recurrence Graph.
        /// </summary>
        /// <param name="level">Distance level: 0 against 255.</param>
        /// <returns>Color.</returns>
        public Color GetPointColor(int level)
        {
            // With the colour scheme, levels 0..1785 run through seven 255-step ramps: black to
            // red, yellow, green, cyan, blue, magenta, white. Level 600 falls in the third:
            // (255-90, 255, 0) = (165, 255, 0). Otherwise the level is a grey of 0..255.
            // Color.FromArgb throws for a component outside 0..255.
            if (ColorScheme)
            {
                if (level <= 255) return Color.FromArgb(level, 0, 0);
                if (level <= 510) return Color.FromArgb(255, level - 255, 0);
                if (level <= 765) return Color.FromArgb(255 - (level - 510), 255, 0);
                if (level <= 1020) return Color.FromArgb(0, 255, level - 765);
                if (level <= 1275) return Color.FromArgb(0, 255 - (level - 1020), 255);
                if (level <= 1530) return Color.FromArgb(level - 1275, 0, 255);

                return Color.FromArgb(255, level - 1530, 255);
            }
            else
                return Color.FromArgb(level, level, level);
        }

        /// <summary>
        /// Calculates all the recurrence properties and the result matrix.
        /// </summary>
        public void Process()
        {
            Processed = false;

            // Range and _embed stay fixed for the whole call.
            _vectors = new float[Range, _embed];

            #region Vectors

            // Paired with Close in the finally, so the file is released even if Seek or ReadBuffer
            // throws.
            _data.Open();

            try
            {
                _data.Seek(_start);

                int read = 0;
                // Room for 1000 rows of Dimension values each.
                float[] input = new float[1000 * _data.Dimension];

                int toRead = _data.ReadBuffer(input);

                if (_data.Dimension == 1)
                {
                    // Each sample is scattered into every vector that uses it; the last vector
                    // needs Range + delay*(embed-1) samples in all.
                    while (read < Range + _delay * (_embed - 1))
                    {
                        for (int i = 0; i < toRead; i++)
                        {
                            // vi = y(i), y(i+delay), y(i+2delay), ... , y(i+(embed-1)delay) para embed=3
                            for (int j = 0; j < _embed; j++)
                            {
                                // The sample at offset i+read is coordinate j of vector
                                // i+read-j*delay. With delay 2 and embed 3, offset 5 goes to
                                // vector 5 slot 0, vector 3 slot 1 and vector 1 slot 2, so vector
                                // v is (y(v), y(v+2), y(v+4)).
                                int v = i + read - j * _delay;

                                // For v >= 0, v / Range == 0 means v < Range; samples past the
                                // last vector's start are still stored in higher slots. A negative
                                // v only falls further as j grows, so the loop stops there.
                                if (v >= 0)
                                {
                                    if (v / Range == 0)
                                        _vectors[v % Range, j] = input[i];
                                }
                                else
                                    break;
                            }
                        }

                        // read advances by a whole buffer length, and the loop test compares it
                        // with the samples needed.
                        read += input.Length;

                        if (read < Range + _delay * (_embed - 1))
                            toRead = _data.ReadBuffer(input);
                    }
                }
                else
                {
                    // No need to check Range + _embed < _data.Samples, because dimension 
                    // was already set on the dialog.
                    while (read < Range)
                    {
                        // The buffer holds rows of Dimension values; values are copied in order,
                        // _embed per vector, until Range vectors are filled or the values read run
                        // out.
                        for (int i = 0, j = 0; i + read < Range && j < toRead * _data.Dimension; i++)
                            for (int k = 0; k < _embed; k++)
                                _vectors[i + read, k] = input[j++];

                        // toRead is taken as a row count here, matching the toRead * Dimension
                        // bound above.
                        read += toRead;

                        if (read < Range)
                            toRead = _data.ReadBuffer(input);
                    }
                }
            }
            finally
            {
                _data.Close();
            }
            
            #endregion

            _meanDistance = 0f;
            _maxDistance = 0f;

            // Distances of the other series, built only for a joint plot and released after
            // thresholding.
            float[,] jmatrix = null;

            if (_type == PlotType.Joint)
            {
                jmatrix = new float[Range, Range];
                _meanJDistance = 0f;
                _maxJDistance = 0f;
            }

            float w;
            // A joint plot walks the wider of the two vector widths; each series uses only the
            // columns it has.
            int vd = (_type == PlotType.Joint) ? Math.Max(_embed, _ovectors.GetLength(1)) : _embed;
            // Counts the distances added, the divisor for the means.
            float d = 0;

            #region Distance Matrix

            if (_type == PlotType.Cross)
            {
                // Every own vector i is paired with every other vector j and stored at [j, i];
                // nothing is symmetric, so all ORange*Range cells are computed.
                _dMatrix = new float[ORange, Range];
                _rMatrix = new int[ORange, Range];

                for (int i = 0; i < Range; i++)
                {
                    for (int j = 0; j < ORange; j++)
                    {
                        w = InitialDistance;

                        // Reads _ovectors[j, k] for k below _embed, so the other vectors need at
                        // least _embed columns.
                        for (int k = 0; k < vd; k++)
                            w = Distance(_vectors[i, k], _ovectors[j, k], w);

                        // Distance only sums squares; the root is taken once per pair.
                        if (_norm == Norm.Euclidean)
                            w = (float)Math.Sqrt(w);

                        d++;
                        _dMatrix[j, i] = w;
                        _maxDistance = Math.Max(_maxDistance, w);
                        _meanDistance += w;
                    }
                }
            }
            else
            {
                // Distances here are symmetric with a zero diagonal, so only j > i is computed and
                // copied to both halves; d ends at Range*(Range-1)/2.
                _dMatrix = new float[Range, Range];
                _rMatrix = new int[Range, Range];

                for (int i = 0; i < Range; i++)
                {
                    _dMatrix[i, i] = 0;

                    for (int j = i + 1; j < Range; j++)
                    {
                        w = InitialDistance;
                        float jw = InitialDistance;

                        for (int k = 0; k < vd; k++)
                        {
                            switch (TypeofPlot)
                            {
                            case PlotType.Normal:
                                w = Distance(_vectors[i, k], _vectors[j, k], w);
                                break;
                            case PlotType.Joint:
                                // Each series compares its own vectors i and j; the other series
                                // uses rows of _ovectors at the same indices, so it needs at least
                                // Range rows.
                                if (k < _embed) w = Distance(_vectors[i, k], _vectors[j, k], w);
                                if (k < _ovectors.GetLength(1)) jw = Distance(_ovectors[i, k], _ovectors[j, k], jw);
                                break;
                            }
                        }

                        if (_norm == Norm.Euclidean)
                            w = (float)Math.Sqrt(w);

                        d++;
                        _dMatrix[j, i] = w;
                        _dMatrix[i, j] = w;
                        _maxDistance = Math.Max(_maxDistance, w);
                        _meanDistance += w;

                        if (TypeofPlot == PlotType.Joint)
                        {
                            if (_norm == Norm.Euclidean)
                                jw = (float)Math.Sqrt(jw);

                            jmatrix[j, i] = jw;
                            jmatrix[i, j] = jw;
                            _maxJDistance = Math.Max(_maxJDistance, jw);
                            _meanJDistance += jw;
                        }
                    }
                }
            }

            #endregion

            // Means over the off-diagonal pairs, or over all pairs of a cross plot.
            _meanDistance /= d;
            _meanJDistance /= d;

            #region Compute rMatrix

            int numberOfMatches = 0;
            // Normal and joint plots count only the lower triangle without the main diagonal,
            // matching the cells counted below.
            int maxPossibleNumberMatches = (_type == PlotType.Cross) ? Range * ORange : Range * (Range - 1) / 2;

            if (_type == PlotType.Cross)
            {
                for (int i = 0; i < Range; i++)
                {
                    for (int j = 0; j < ORange; j++)
                    {
                        // With a negative radius the level runs from 0 for the closest pair to
                        // ColorRange for the farthest. Rescale divides numerator and MaxDistance
                        // alike, so it cancels: distance 2 with maximum 8 gives 2*255/8 = 63 in
                        // grey. Otherwise 0 marks a distance within the radius and 255 one beyond
                        // it.
                        int image = (_radius < 0) ? (int)((Rescale(_dMatrix[j, i]) * ColorRange) / MaxDistance) : (Rescale(_dMatrix[j, i]) <= _radius) ? 0 : 255;

                        _rMatrix[j, i] = image;

                        if (image == 0)
                            numberOfMatches++;
                    }
                }
            }
            else
            {
                for (int i = 0; i < Range; i++)
                {
                    for (int j = i; j < Range; j++)
                    {
                        // Only the lower triangle j >= i is filled, diagonal included;
                        // DrawRecurrencePlot mirrors it.
                        int image = (_radius < 0) ? (int)((Rescale(_dMatrix[j, i]) * ColorRange) / MaxDistance) : (Rescale(_dMatrix[j, i]) <= _radius) ? 0 : 255;

                        // A joint recurrence needs both series within their radius: if either
                        // gives 255 the cell becomes 255, and it stays 0 only when both give 0.
                        if (_radius >= 0 && TypeofPlot == PlotType.Joint)
                        {
                            int tmp = ((Rescale(jmatrix[j, i], true) <= _jRadius) ? 0 : 255);

                            if (image != tmp)
                                image = 255;
                        }

                        _rMatrix[j, i] = image;

                        // Main-diagonal cells are left out, as maxPossibleNumberMatches leaves
                        // them out.
                        if (i != j && image == 0)
                            numberOfMatches++;
                    }
                }
            }

            #endregion

            jmatrix = null;

            #region Score Calculations

            // Histograms of line lengths, where index 0 counts lines of length _line, index 1
            // lines of _line+1, and so on. A length below the minimum is never stored. A cross
            // plot's diagonal can hold Math.Min(Range, ORange) points and its vertical ORange.
            int[] diag12 = new int[Math.Min(Range, ORange) - _line + 1],
                    diag21 = new int[Math.Max(Range, ORange) - _vline + 1];

            // Recurrence density of each off-diagonal of the lower triangle, filled only for
            // Normal and Joint. Index x is the diagonal at distance Range-1-x from the main one,
            // so the last entry is its neighbour.
            float[] diag_bef = new float[Range - 1];

            // sum2 and sum21 count the points lying in diagonal and vertical lines; numDiag12 and
            // sum21Diag count the lines.
            int sum2 = 0, numDiag12 = 0, sum21 = 0, sum21Diag = 0, lMax = 0, vMax = 0;
            double logSum2 = 0, loge = 0;
            // A cross plot has no main diagonal to trend against, so its TREND is NaN.
            float vSum = 0, vSum21 = 0, tSum = 0, trend = (TypeofPlot == PlotType.Cross) ? float.NaN : 0;

            #region Diagonal and Vertical Lines

            // Line scores need a binary matrix; with a negative radius every score property keeps
            // its previous value.
            if (_radius >= 0)
            {
                if (TypeofPlot == PlotType.Cross)
                {
                    // Diagonal
                    for (int x = 0; x < ORange; x++)
                    {
                        // First set of cross diagonals: one starting at each [x, Range-1],
                        // stepping both indices down. Once aux passes x the first index would go
                        // negative, which counts as a break.
                        int cnt = 0, aux = 0;

                        while (aux < Range)
                        {
                            if (aux > x || _rMatrix[x - aux, Range - 1 - aux] != 0)
                            {
                                if (cnt >= _line)
                                {
                                    diag12[cnt - _line]++;
                                    numDiag12++;
                                }

                                cnt = 0;
                            }
                            else
                            {
                                cnt++;
                            }

                            aux++;
                        }

                        // Count the last diagonal if we reached the end with a long sequence.
                        if (cnt >= _line)
                        {
                            diag12[cnt - _line]++;
                            numDiag12++;
                        }
                    }

                    // The remaining diagonals start at [ORange-1, c] for c from Range-2 down to 1,
                    // stepping both indices down. The branches differ only in how they stop at the
                    // edge. The corner diagonal at c = 0 holds one cell, too short for any line.
                    if (ORange >= Range)
                    {
                        for (int x = 1; x < Range - 1; x++)
                        {
                            int cnt = 0, aux = 0;

                            while (aux + x < Range)
                            {
                                if (_rMatrix[ORange - 1 - aux, Range - 1 - x - aux] != 0)
                                {
                                    if (cnt >= _line)
                                    {
                                        diag12[cnt - _line]++;
                                        numDiag12++;
                                    }

                                    cnt = 0;
                                }
                                else
                                {
                                    cnt++;
                                }

                                aux++;
                            }

                            if (cnt >= _line)
                            {
                                diag12[cnt - _line]++;
                                numDiag12++;
                            }
                        }
                    }
                    else
                    {
                        for (int x = Range - 2; x > 0; x--)
                        {
                            int cnt = 0;

                            for (int y = ORange - 1; y >= 0; y--)
                            {
                                // When ORange-1-y exceeds x the second index would be negative, so
                                // the cell counts as a break instead of being read.
                                if (x < ORange - 1 - y || _rMatrix[y, x - (ORange - 1 - y)] != 0)
                                {
                                    if (cnt >= _line)
                                    {
                                        diag12[cnt - _line]++;
                                        numDiag12++;
                                    }

                                    cnt = 0;
                                }
                                else
                                {
                                    cnt++;
                                }
                            }

                            if (cnt >= _line)
                            {
                                diag12[cnt - _line]++;
                                numDiag12++;
                            }
                        }
                    }

                    // Vertical
                    for (int x = 0; x < Range; x++)
                    {
                        // Vertical lines run along the first index for each own vector x, so one
                        // can reach ORange points; diag21 is sized by the longer side for this.
                        int vert = 0;

                        for (int y = 0; y < ORange; y++)
                        {
                            if (_rMatrix[y, x] != 0)
                            {
                                if (vert >= _vline)
                                {
                                    diag21[vert - _vline]++;
                                    sum21Diag++;
                                }

                                vert = 0;
                            }
                            else
                            {
                                vert++;
                            }
                        }

                        if (vert >= _vline)
                        {
                            diag21[vert - _vline]++;
                            sum21Diag++;
                        }
                    }
                }
                else
                {
                    // Diagonal
                    for (int x = 0; x < Range - 1; x++)
                    {
                        // Each x handles two runs. One is the diagonal from [Range-1, x] down to
                        // [Range-1-x, 0], x+1 cells long at distance Range-1-x from the main one.
                        // The other is cells [x+1, 0..x], drawn as column x+1 below the main
                        // diagonal.
                        int cnt = 0, vert = 0;
                        float t = 0;

                        for (int y = 0; y <= x; y++)
                        {
                            if (_rMatrix[Range - 1 - y, x - y] != 0)
                            {
                                if (cnt >= _line)
                                {
                                    diag12[cnt - _line]++;
                                    numDiag12++;
                                }

                                cnt = 0;
                            }
                            else
                            {
                                cnt++;
                                // t counts every recurrent cell on this diagonal, in a line or
                                // not, for diag_bef.
                                t++;
                            }

                            // Copy ^ and replace \ by /
                            if (_rMatrix[x + 1, y] != 0)
                            {
                                if (vert >= _vline)
                                {
                                    diag21[vert - _vline]++;
                                    sum21Diag++;
                                }

                                vert = 0;
                            }
                            else
                            {
                                vert++;
                            }
                        }

                        // Three recurrent cells on a diagonal of four give 0.75.
                        diag_bef[x] = t / (x + 1);

                        // Closes the runs that reach the edge of the matrix.
                        if (cnt >= _line)
                        {
                            diag12[cnt - _line]++;
                            numDiag12++;
                        }

                        if (vert >= _vline)
                        {
                            diag21[vert - _vline]++;
                            sum21Diag++;
                        }
                    }
                }

                // Bin i holds lines of length i + _line. sum2 and vSum add the same points, but
                // vSum is divided by the line count below to give the mean length L.
                for (int i = 0; i < diag12.Length; i++)
                {
                    sum2 += (i + _line) * diag12[i];

                    if (diag12[i] > 0)
                    {
                        vSum += (i + _line) * diag12[i];
                        // p is the share of lines with this length; after the sign flip below,
                        // logSum2 and loge hold the Shannon entropy of the length distribution in
                        // bits and in nats.
                        double p = ((double)diag12[i] / numDiag12);
                        logSum2 += p * Math.Log(p, 2);
                        loge += p * Math.Log(p);
                    }

                    // Lengths ascend with i, so the last non-empty bin leaves the longest line.
                    if (diag12[i] > 0)
                        lMax = i + _line;
                }

                for (int i = 0; i < diag21.Length; i++)
                {
                    sum21 += (i + _vline) * diag21[i];

                    if (diag21[i] > 0)
                        vSum21 += (i + _vline) * diag21[i];

                    if (diag21[i] > 0)
                        vMax = i + _vline;
                }

                logSum2 = -logSum2;
                loge = -loge;

                // With no lines the sums stay 0 and are not divided.
                if (numDiag12 > 0) vSum /= numDiag12;
                if (sum21Diag > 0) vSum21 /= sum21Diag;

                if (TypeofPlot != PlotType.Cross)
                {
                    // tSum is the mean density over the last _trendK diagonals, the ones next to
                    // the main diagonal.
                    for (int i = diag_bef.Length - _trendK; i < diag_bef.Length; i++)
                        tSum += diag_bef[i];

                    tSum /= _trendK;

                    // The same diagonals are regressed on their distance i+1 from the main one,
                    // centred as i+1-mid, for example -4..5 when _trendK is 10. The result is a
                    // least-squares slope times 1000.
                    float dif2 = 0, mid = _trendK / 2.0f;

                    for (int i = 0; i < _trendK; i++)
                    {
                        trend += (i + 1.0f - mid) * (float)(diag_bef[diag_bef.Length - 1 - i] - tSum);
                        dif2 += (i + 1.0f - mid) * (i + 1.0f - mid);
                    }

                    trend *= 1000;
                    trend /= dif2;
                }

                // Counts and possible matches cover the same cells, the lower triangle or the
                // whole cross matrix. 500 matches with Range 100 give 500 / 4950, about 0.101.
                RR = (float)numberOfMatches / maxPossibleNumberMatches;
                // Share of recurrent points in diagonal lines; with no matches 0/0 yields NaN.
                DET = (float)sum2 / numberOfMatches;
                // Equals DET / RR: with sum2 400 in the example, (400*4950)/(500*500) = 7.92.
                RATIO = ((float)sum2 * maxPossibleNumberMatches) / ((float)numberOfMatches * numberOfMatches);
                L = vSum;
                LMAX = lMax;
                // NaN when no diagonal line reached _line.
                DIV = (lMax > 0) ? 1.0f / (lMax) : float.NaN;
                ENTR2 = (float)logSum2;
                ENTRe = (float)loge;
                TREND = trend;
                // Share of recurrent points in vertical lines, over the same matches; TT is their
                // mean length and VMAX the longest.
                LAM = (float)sum21 / numberOfMatches;
                VMAX = vMax;
                TT = vSum21;
            }

            #endregion

            #endregion

            Processed = true;
        }

        /// <summary>
        /// Create a Recurrence Plot.
        /// </summary>
        /// <param name="maxwidth">Maximum width of the image. Will be scaled.</param>
        /// <param name="maxheight">Maximum height of the image. Will be scaled.</param>
        /// <param name="color">Color of the radius plots.</param>
        public Bitmap DrawRecurrencePlot(int maxwidth, int maxheight, Color color)
        {
            // Largest whole cell size fitting both limits, at least 1. Limits 800x600 with ORange
            // 300 and Range 200 give hs 2, vs 3, cell 2 and a 600x400 bitmap; a plot larger than
            // the limits keeps cell 1 and exceeds them.
            int hs = Math.Max(1, maxwidth / ORange),
                vs = Math.Max(1, maxheight / Range),
                mn = Math.Min(hs, vs);

            // Width follows the first matrix index and height the second, as Dimension reports.
            Bitmap bmp = new Bitmap(mn * ORange, mn * Range);
            Graphics g = Graphics.FromImage(bmp);

            // Non-recurrent cells (255) of a plot with a radius are skipped when drawing, so this
            // white fill is their colour. A distance plot draws every level, 255 included.
            g.FillRectangle(Brushes.White, new Rectangle(0, 0, bmp.Width, bmp.Height));

            // The second index is drawn bottom-up: cell i lands at pixel row height-1-i, so index
            // 0 is at the bottom.
            int height = bmp.Height;

            if (TypeofPlot == PlotType.Cross)
            {
                for (int i = 0; i < _rMatrix.GetLength(1); i++)
                {
                    for (int j = 0; j < _rMatrix.GetLength(0); j++)
                    {
                        int im = _rMatrix[j, i];

                        // With a radius only recurrent cells are painted, in the given colour; a
                        // negative radius paints every level through GetPointColor.
                        if (_radius < 0 || im != 255)
                        {
                            Color pc = (_radius < 0) ? GetPointColor(im) : (im == 0) ? color : Color.White;

                            // A one-pixel cell is set directly; larger cells are filled as
                            // mn-sized squares with a brush disposed after each cell.
                            if (mn == 1)
                            {
                                bmp.SetPixel(j, (height - 1) - i, pc);
                            }
                            else
                            {
                                SolidBrush sb = new SolidBrush(pc);

                                g.FillRectangle(sb, new Rectangle(j * mn, height - (i + 1) * mn, mn, mn));
                                sb.Dispose();
                            }
                        }
                    }
                }
            }
            else
            {
                // Only the lower triangle was computed, so each cell [j, i] is also painted at the
                // mirrored place [i, j], the diagonal once.
                for (int i = 0; i < _rMatrix.GetLength(1); i++)
                {
                    for (int j = i; j < ORange; j++)
                    {
                        int im = _rMatrix[j, i];

                        if (_radius < 0 || im != 255)
                        {
                            Color pc = (_radius < 0) ? GetPointColor(im) : (im == 0) ? color : Color.White;

                            if (mn == 1)
                            {
                                bmp.SetPixel(j, (height - 1) - i, pc);

                                if (j != i)
                                    bmp.SetPixel(i, (height - 1) - j, pc);
                            }
                            else
                            {
                                SolidBrush sb = new SolidBrush(pc);

                                g.FillRectangle(sb, new Rectangle(j * mn, height - (i + 1) * mn, mn, mn));

                                if (j != i)
                                    g.FillRectangle(sb, new Rectangle(i * mn, height - (j + 1) * mn, mn, mn));

                                sb.Dispose();
                            }

                        }
                    }
                }
            }

            // The Graphics is released; the bitmap goes to the caller.
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Folds one coordinate pair into the running value seeded by InitialDistance. For (1,4)
        /// against (3,1): Euclidean gives 4+9 = 13 before the caller's root of 3.61, Maximum 3,
        /// Minimum 2.
        /// </summary>
        private float   Distance(float v1, float v2, float current)
        {
            switch (_norm)
            {
                case Norm.Euclidean: return current + (v1 - v2) * (v1 - v2);
                case Norm.Minimum: return Math.Min(current, Math.Abs(v1 - v2));
                case Norm.Maximum: return Math.Max(current, Math.Abs(v1 - v2));
            }

            return 0;
        }
    }
}
