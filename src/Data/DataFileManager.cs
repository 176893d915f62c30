using System;
using System.Linq;
using System.IO;
using System.Threading;

namespace WinRQA.Data
{
    //! Data file manager. Gestiona los ficheros CSV con los datos.
    /*! La clase gestiona los ficheros que almacenan los datos a analizar con RQA. 
     *  Se encarga de abrir el fichero, leer datos y cerrarlo. Estos datos deben ser
     *  obtenidos usando el método ReadBuffer.
     */
    public class DataFileManager
    {
        //! Constructor de la clase. Abre el fichero con la ruta indicada.
        /*! \param filename ruta del fichero a abrir.
         *  El constructor abre el fichero y toma los parámetros generales. Además fija la ruta y el nombre del fichero. Sin embargo no almacena datos de la señal. Esto queda en manos del método ReadBuffer.
         */
        public DataFileManager(string filename)
        {
            ProcessFile(filename);
            FileName = Path.GetFileName(filename);
            FilePath = filename;
        }
        public String FileName { get; private set; }
        public String FilePath { get; private set; }
        public int Samples { get; private set; }
        public float[] MaxValue { get; private set; }
        public float[] MinValue { get; private set; }
        public float[] Mean { get; private set; }
        public float[] Var { get; private set; }
        public float[] StDev { get; private set; }
        public Int32 Dimension { get; private set; }
        private void ProcessFile(string filename)
        {
            Samples = 0;
            Dimension = 0;
            String line;
            String[] vec;

            StreamReader file = new StreamReader(filename);
            try
            {
                // En el caso que op.decimal = ',', no imprime bien y usa '.'
                String decimalpoint = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                while ((line = file.ReadLine()) != null)
                {
                    vec = line.Split(';');
                    if (Dimension == 0)
                    {
                        // The first line fixes the column count, and every later line must match
                        // it. Trailing ';' counts as an extra empty column, and that column then
                        // fails to parse.
                        Dimension = vec.Length;
                        MaxValue = new float[Dimension];
                        MinValue = new float[Dimension];
                        Mean = new float[Dimension];
                        Var = new float[Dimension];
                        StDev = new float[Dimension];
                        for (int i = 0; i < Dimension; ++i)
                        {
                            // Seeded with the opposite extremes, so the first value always
                            // replaces them.
                            MaxValue[i] = float.MinValue;
                            MinValue[i] = float.MaxValue;
                        }
                    }
                    else if (vec.Length != Dimension)
                        throw new Exception(Properties.UIResources.ERR_DATAIC);
                    for (int i = 0; i < Dimension; ++i)
                    {
                        // Both ',' and '.' are replaced with the current culture's separator, so
                        // either mark parses. Under a ',' culture, "1.5" becomes "1,5" first. A
                        // value that also has a thousands mark ends up with two separators and
                        // fails to parse.
                        float f = Convert.ToSingle(vec[i].Replace(",", decimalpoint).Replace(".", decimalpoint));
                        MaxValue[i] = Math.Max(f, MaxValue[i]);
                        MinValue[i] = Math.Min(f, MinValue[i]);
                        // Running mean and sum of squared deviations (Welford), which stay exact
                        // enough for a large mean and never go negative.
                        float delta = f - Mean[i];
                        Mean[i] += delta / (Samples + 1);
                        Var[i] += delta * (f - Mean[i]);
                    }
                    ++Samples;
                }
                for (int i = 0; i < Dimension; ++i)
                {
                    // Mean is already the column's mean. With no rows, Samples is 0 and Dimension
                    // is 0, so this loop never runs and the arrays stay null.
                    // Population variance, so the divisor is Samples, not Samples − 1. For the
                    // values 1, 2, 3 this gives 2/3 ≈ 0.667.
                    Var[i] /= Samples;
                    StDev[i] = (float)Math.Sqrt(Var[i]);
                }
            }
            finally
            {
                file.Close();
            }
        }
        //! Abre el fichero para poder empezar a leer sus datos.
        /*! El método abre el fichero tubo la ruta establecida en el constructor.
         *  \warning Debe cerrarse el fichero cuando se haya terminado de leer, si no _va a provocar problemas al intentar reabrirlo_.
         */
        public void Open()
        {
            if (_reader != null)
                throw new Exception(Properties.UIResources.ERR_ALREADYOPEN);
            // Reading restarts from the first line on each Open. Open throws if Close was not
            // called first.
            _reader = new StreamReader(FilePath);
        }
        //! Método desplaza el puntero del fichero la cantidad indicada de lineas.
        /*! \param count el la cantidad de lineas a desplazar*/
        public void Seek(int count)
        {
            if (_reader == null)
                throw new Exception(Properties.UIResources.ERR_NOTOPEN);
            if (count > 0)
            {
                string line;
                // Skips up to count lines and stops early at end of file. Zero or a negative count
                // moves nothing.
                for (int i = 0; (i < count) && ((line = _reader.ReadLine()) != null); ++i) {}
            }
        }
        //! Lee el buffer de datos indicado de fichero. 
        /*! \param buffer buffer en el que almacenamos los datos. Este buffer debe imponer el tamaño de datos que se va a leer.
         *  \return retorna el número de datos de la dimensión del dato introducido que ha leido.
         */
        public int ReadBuffer(float[] buffer)
        {
            if (_reader == null)
                throw new Exception(Properties.UIResources.ERR_NOTOPEN);
            int index = 0;
            // En el caso que op.decimal = ',', no imprime bien y usa '.'
            String decimalpoint = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            String line;
            String[] vec;
            // Only whole rows are stored. The fit is checked before a line is read, so the next
            // call starts at the first row that did not fit.
            while ((index + Dimension <= buffer.Length) && ((line = _reader.ReadLine()) != null))
            {
                vec = line.Split(';');
                // The buffer is row-major: columns of one row are adjacent. A line with fewer
                // fields than Dimension throws IndexOutOfRangeException, because this path does
                // not check the count.
                for (int i = 0; i < Dimension; ++i)
                    buffer[index++] = Convert.ToSingle(vec[i].Replace(",", decimalpoint).Replace(".", decimalpoint));
            }
            // Number of complete rows written. Dimension is 0 only when the file was empty, and
            // then no row was read.
            return Dimension > 0 ? index / Dimension : 0;
        }
        //! Cierra el fichero abierto.
        public void Close()
        {
            if (_reader != null)
            {
                _reader.Close();
                // Clearing the reader allows Open to be called again, and makes a second Close do
                // nothing.
                _reader = null;
            }
        }
        #region Internals
        private StreamReader _reader = null;
        #endregion
    }

    //! Elemento de datos identificado por nombre.
    public class NamedItem<I>
    {
        //! Constructor de elemento con nombre. Recibe el elemento y el nombre del mismo.
        public NamedItem(I item, string name)
        {
            Item = item;
            Name = name;
        }

        //! Propiedad con nombre de elemento, se identificará para mostrar su nombre en las interfaces de usuario.
        public I Item { get; set; }
        public string Name { get; set; }

        //! Sobreescritura de método que fuerza a mostrar el nombre del dato en la lista desplegable.
        public override string ToString()
        {
            // List controls show ToString, so the item is labelled by Name.
            return Name;
        }
    }
}
