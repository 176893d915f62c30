using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace WinRQA.Graphs
{
    /// <summary>
    /// Clase que implementa una serie de métodos para facilitar el dibujado de gráficas.
    /// </summary>
    public static class GraphHelper
    {
        /// <summary>
        /// Returns 1, every divisor i in 2..9 of n and its cofactor n / i, sorted and without
        /// duplicates. For n = 12 this gives 1, 2, 3, 4, 6, 12. For n = 0 every i divides, so the
        /// list holds 0 and 1 through 9 and sorts 0 first.
        /// </summary>
        private static List<Int32> OrderedDivisors(int n)
        {
            List<Int32> result = new List<Int32>();

            result.Add(1);
            for (int i = 2; i < 10; i++)
                if ((n % i) == 0)
                {
                    if (!result.Contains(i))
                        result.Add(i);
                    if (!result.Contains(n / i))
                        result.Add(n / i);
                }

            // Callers walk this list in ascending order to find the largest tick count that still
            // leaves enough room between ticks.
            result.Sort();

            return result;
        }

        /// <summary>
        /// Procedimiento que dibuja la escala vertical.
        /// </summary>
        /// <param name="gr">Objeto Graphic para realizar dibujos.</param>
        /// <param name="rcdata">Rectangulo de dibujado.</param>
        /// <param name="min">Valor mas pequeño de los datos.</param>
        /// <param name="max">Valor mas grande de los datos.</param>
        /// <param name="mult">Multiplicador de la escala para poder dibujar también decimales.</param>
        public static void DrawVScale(Graphics gr, RectangleF rcdata, float min, float max, float mult)
        {
            // max equal to min makes the divisor zero, so yscale becomes infinite and every
            // position after it is unusable.
            float yscale = rcdata.Height / (max - min);
            // Ys0 is the height in pixels of the zero line above the bottom edge. For min = -0.5,
            // max = 0.5 and a height of 200, yscale is 200 and Ys0 is 100.
            float Ys0 = -min * yscale;
            Font font = new Font("Arial", 10, GraphicsUnit.Pixel);
            // yasp is the space above zero for the positive ticks, and yall is the space below
            // zero for the negative ones.
            float yasp = (rcdata.Height - Ys0);
            float yall = rcdata.Height - yasp;
            SizeF ssz;


            //M (0)
            gr.DrawLine(Pens.Black, rcdata.Right - 10, rcdata.Bottom - Ys0, rcdata.Right, rcdata.Bottom - Ys0);
            ssz = gr.MeasureString("0", font);
            gr.DrawString("0", font, Brushes.Black, rcdata.Right - 10 - ssz.Width, rcdata.Bottom - Ys0 - 5);

            if (max > 0)
            {
                // mult turns the fractional max into an integer so its divisors can serve as tick
                // counts. For max = 0.6 and mult = 100 the count is 60, giving the divisors 1, 2,
                // 3, 4, 5, 6, 10, 12, 15, 20, 30, 60. Round keeps 59.99999 from becoming 59.
                List<Int32> divisors = OrderedDivisors((int)Math.Round(max * mult));
                int j = 1;
                // Keeps advancing while each interval would stay above 30 px, then steps back one
                // place. With 240 px and the divisors above it stops at 10 (24 px) and uses 6, so
                // ticks fall every 0.1.
                while ((j < divisors.Count) && ((yasp / divisors[j]) > 30))
                    j++;
                // When even the second divisor leaves no more than 30 px, j returns to 0 and only
                // the single tick at max is drawn.
                j--;

                float step = max / divisors[j];

                float val = step;
                for (int i = 1; i <= divisors[j]; i++)
                {
                    gr.DrawLine(Pens.Black, rcdata.Right - 10, rcdata.Bottom - Ys0 - (yscale * val), rcdata.Right, rcdata.Bottom - Ys0 - (yscale * val));
                    ssz = gr.MeasureString(val.ToString("0.00"), font);
                    gr.DrawString(val.ToString("0.00"), font, Brushes.Black, rcdata.Right - 10 - ssz.Width, rcdata.Bottom - Ys0 - (yscale * val) - 5);

                    val += step;
                }
            }

            if (min < 0)
            {
                List<Int32> divisors = OrderedDivisors((int)Math.Round(-min * mult));
                int j = 1;
                while ((j < divisors.Count) && (yall / divisors[j]) > 30)
                    j++;
                j--;

                // min is negative here, so step and val are negative and -val gives the positive
                // distance drawn below the zero line.
                float step = min / divisors[j];

                float val = step;
                for (int i = 1; i <= divisors[j]; i++)
                {
                    gr.DrawLine(Pens.Black, rcdata.Right - 10, rcdata.Bottom - Ys0 + (yscale * -val), rcdata.Right, rcdata.Bottom - Ys0 + (yscale * -val));
                    ssz = gr.MeasureString(val.ToString("0.00"), font);
                    gr.DrawString(val.ToString("0.00"), font, Brushes.Black, rcdata.Right - 10 - ssz.Width, rcdata.Bottom - Ys0 + (yscale * -val) - 5);

                    val += step;
                }
            }
            font.Dispose();
        }

        /// <summary>
        /// Procedimiento que dibuja la escala vertical dependiendo de la precision en los valores (menos de dos digitos).
        /// </summary>
        /// <param name="gr">Objeto Graphic para realizar dibujos.</param>
        /// <param name="rcdata">Rectangulo de dibujado.</param>
        /// <param name="min">Valor mas pequeño de los datos.</param>
        /// <param name="max">Valor mas grande de los datos.</param>
        /// <param name="mult">Multiplicador de la escala para poder dibujar también decimales.</param>
        public static void DrawVScaleP(Graphics gr, RectangleF rcdata, float min, float max, float mult)
        {
            // Unlike DrawVScale, this version labels from min to max at even steps and draws no
            // separate zero line.
            float yscale = (rcdata.Height / (max - min));
            Font font = new Font("Arial", 10, GraphicsUnit.Pixel);
            SizeF ssz;


            if (max > min)
            {
                // Round keeps a float such as 0.59999 * 100 from truncating down to 59 and
                // producing the wrong divisors.
                double count = Math.Round((max - min) * mult);
                List<Int32> divisors = OrderedDivisors((int)count);
                int j = 1;
                while ((j < divisors.Count) && ((rcdata.Height / divisors[j]) > 30))
                    j++;
                j--;

                float step = (max - min) / divisors[j];

                float val = min;
                // Starts at i = 0, so both the min and max ends receive a label, giving
                // divisors[j] + 1 ticks in total.
                for (int i = 0; i <= divisors[j]; i++)
                {
                    gr.DrawLine(Pens.Black, rcdata.Right - 10, rcdata.Bottom - (yscale * (val - min)), rcdata.Right, rcdata.Bottom - (yscale * (val - min)));
                    ssz = gr.MeasureString(val.ToString("0.00"), font);
                    gr.DrawString(val.ToString("0.00"), font, Brushes.Black, rcdata.Right - 10 - ssz.Width, rcdata.Bottom - (yscale * (val - min)) - 5);

                    val += step;
                }
            }

            font.Dispose();
        }

        /// <summary>
        /// Procedimiento que dibuja la escala horizontal (izquierda a derecha).
        /// </summary>
        /// <param name="gr">Objeto Graphic para realizar dibujos.</param>
        /// <param name="rcdata">Rectangulo de dibujado.</param>
        /// <param name="first">Valor que queremos que aparezca como primero.</param>
        /// <param name="start">Posición donde empezamos a dibujar el ordinal.</param>
        /// <param name="end">Posición donde acabamos de dibujar.</param>
        /// <param name="step">Separación entre ordinales</param>
        /// <param name="range">Valor máximo alcanzable.</param>
        public static void DrawHScaleSteps(Graphics gr, RectangleF rcdata, int first, int start, int end, int step, int range)
        {
            // This is integer-free float division only because Height is a float. The method is
            // meant to be called under a rotated transform, where Height becomes the horizontal
            // extent.
            float xscale = (rcdata.Height / range);
            Font font = new Font("Arial", 10, GraphicsUnit.Pixel);
            SizeF ssz;

            bool starting = true;
            // After the first label the loop jumps to start and then adds step. With first = 1,
            // start = 0 and step = 20 the labels read 1, 20, 40, and so on.
            for (int i = first; i <= end; i += step)
            {
                float val = xscale * (i - first);
                gr.DrawLine(Pens.Black, rcdata.Right - 8, rcdata.Top + val, rcdata.Right, rcdata.Top + val);
                ssz = gr.MeasureString(i.ToString(), font);
                gr.DrawString(i.ToString(), font, Brushes.Black, rcdata.Right - 10 - ssz.Width, rcdata.Top + val - ssz.Height / 2);


                if (starting)
                {
                    starting = false;
                    i = start;
                }
            }

            font.Dispose();
        }


        /// <summary>
        /// Procedimiento que dibuja la escala vertical (abajo a arriba).
        /// </summary>
        /// <param name="gr">Objeto Graphic para realizar dibujos.</param>
        /// <param name="rcdata">Rectangulo de dibujado.</param>
        /// <param name="first">Valor que queremos que aparezca como primero.</param>
        /// <param name="start">Posición donde empezamos a dibujar el ordinal.</param>
        /// <param name="end">Posición donde acabamos de dibujar.</param>
        /// <param name="step">Separación entre ordinales</param>
        /// <param name="range">Valor máximo alcanzable.</param>
        public static void DrawVScaleSteps(Graphics gr, RectangleF rcdata, int first, int start, int end, int step, int range)
        {
            // Same stepping as DrawHScaleSteps, but positions are measured up from Bottom instead
            // of down from Top.
            float xscale = (rcdata.Height / range);
            Font font = new Font("Arial", 10, GraphicsUnit.Pixel);
            SizeF ssz;

            bool starting = true;
            for (int i = first; i <= end; i += step)
            {
                float val = xscale * (i - first);
                gr.DrawLine(Pens.Black, (rcdata.Right - 8), (rcdata.Bottom - val), rcdata.Right, (rcdata.Bottom - val));
                ssz = gr.MeasureString(i.ToString(), font);
                gr.DrawString(i.ToString(), font, Brushes.Black, (rcdata.Right - 10) - ssz.Width, (rcdata.Bottom - val) - (ssz.Height / 2));


                if (starting)
                {
                    starting = false;
                    i = start;
                }
            }

            font.Dispose();
        }
    }
}
