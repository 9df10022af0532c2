/*
 * Converts between a System.Drawing.Color and a hue, saturation and lightness triple held in three
 * double fields. Every bound, scale factor, offset, array size and branch selector comes from
 * IntConstants or StringTable at run time, not from inline literals. Constructing from a Color, or
 * setting Color, runs RGB(Color) to recompute the fields; reading Color runs RGB() to build a
 * fresh Color from them, so nothing is cached between the two directions. Only R, G and B are
 * read, so the input alpha is dropped.
 */
using System;
using System.Drawing;
using System.Text;
using App.TreeNodes;
using IntConstants = PriteVik.Resources.IntResolver;
using StringTable = PriteVik.Resources.StringResolver;

namespace CommonTools
{
    public struct HSLColor
    {
        private double _hue;
        private double _saturation;
        private double _lightness;

        /// <summary>
        /// Math.Min caps each argument from above only; values below the resolved bound are stored
        /// unchanged, and a NaN argument stays NaN.
        /// </summary>
        public HSLColor(double hue, double saturation, double lightness)
        {
            _hue = Math.Min(IntConstants.GetDouble(49536), hue);
            _saturation = Math.Min(IntConstants.GetDouble(49544), saturation);
            _lightness = Math.Min(IntConstants.GetDouble(49552), lightness);
        }

        public HSLColor(Color color)
        {
            // A struct constructor must assign every field before calling an instance method, so
            // these placeholders come before RGB(color).
            _hue = IntConstants.GetDouble(49560);
            _saturation = IntConstants.GetDouble(49568);
            _lightness = IntConstants.GetDouble(49576);
            // Hue and lightness are always overwritten here; saturation keeps the placeholder from
            // the previous line if none of the saturation branches in RGB(Color) matches.
            RGB(color);
        }

        /// <summary>
        /// Hue and Saturation store whatever they are given; only the Lightness setter clamps.
        /// </summary>
        public double Hue
        {
            get { return _hue; }
            set { _hue = value; }
        }
        public double Saturation
        {
            get
            {
                return _saturation;
            }
            set
            {
                _saturation = value;
            }
        }
        public double Lightness
        {
            get
            {
                return _lightness;
            }
            set
            {
                _lightness = value;
                // Each test turns a comparison into 0 or 1 and checks it against a resolved
                // integer. The lower bound is checked before the upper bound.
                if ((_lightness < IntConstants.GetDouble(49008) ? 1 : 0) != IntConstants.Resolve(49016))
                    _lightness = IntConstants.GetDouble(49020);
                if ((_lightness > IntConstants.GetDouble(49028) ? 1 : 0) != IntConstants.Resolve(49036))
                    _lightness = IntConstants.GetDouble(49040);
            }
        }

        public System.Drawing.Color Color
        {
            // Each read builds a new Color, and each write recomputes the fields.
            get { return RGB(); }
            set { RGB(value); }
        }

        private void RGB(System.Drawing.Color rgb)
        {
            // Each channel is divided by a resolved scale before min and max are taken.
            double r = rgb.R / IntConstants.GetDouble(49048);
            double g = rgb.G / IntConstants.GetDouble(49056);
            double b = rgb.B / IntConstants.GetDouble(49064);
            double min = Math.Min(Math.Min(r, g), b);
            double max = Math.Max(Math.Max(r, g), b);
            _hue = IntConstants.GetDouble(49072);
            // Equal min and max mean a gray input: hue keeps the value set above, and the
            // divisions by (max - min) are skipped.
            if (min != max)
            {
                // When r is the maximum, this branch runs if g is not below b. The later branches
                // use (b - r) or (r - g) over the chroma, and which one runs depends on resolved
                // integers.
                if ((r != max ? IntConstants.Resolve(49080) : (g < b ? 1 : 0)) == 0)
                    _hue = IntConstants.GetDouble(49084) * ((g - b) / (max - min)) + IntConstants.GetDouble(49092);
                else if ((r != max ? IntConstants.Resolve(49104) : ((g < b ? 1 : 0) == IntConstants.Resolve(49100) ? 1 : 0)) == 0)
                    _hue = IntConstants.GetDouble(49108) * ((g - b) / (max - min)) + IntConstants.GetDouble(49116);
                else if ((g == max ? 1 : 0) != IntConstants.Resolve(49124))
                    _hue = IntConstants.GetDouble(49128) * ((b - r) / (max - min)) + IntConstants.GetDouble(49136);
                else if ((b == max ? 1 : 0) != IntConstants.Resolve(49144))
                    _hue = IntConstants.GetDouble(49148) * ((r - g) / (max - min)) + IntConstants.GetDouble(49156);
            }
            _lightness = (min + max) / IntConstants.GetDouble(49164);
            // If no saturation branch matches, _saturation keeps its earlier value.
            if ((_lightness == IntConstants.GetDouble(49172) ? IntConstants.Resolve(49184) : ((min == max ? 1 : 0) == IntConstants.Resolve(49180) ? 1 : 0)) == 0)
                _saturation = IntConstants.GetDouble(49188);
            else if ((!(_lightness > IntConstants.GetDouble(49196)) ? IntConstants.Resolve(49212) : (!(_lightness <= IntConstants.GetDouble(49204)) ? 1 : 0)) == 0)
                _saturation = (max - min) / (IntConstants.GetDouble(49216) * _lightness);
            else if ((_lightness > IntConstants.GetDouble(49224) ? 1 : 0) != IntConstants.Resolve(49232))
                _saturation = (max - min) / (IntConstants.GetDouble(49236) - IntConstants.GetDouble(49244) * _lightness);
        }

        private System.Drawing.Color RGB()
        {
            double red = _lightness;
            double green = _lightness;
            double blue = _lightness;
            // This early return puts lightness times the same resolved scale into every channel.
            // The (int) cast truncates toward zero.
            if ((_saturation == IntConstants.GetDouble(49252) ? 1 : 0) != IntConstants.Resolve(49260))
                return System.Drawing.Color.FromArgb(IntConstants.Resolve(49264), (int)(red * IntConstants.GetDouble(49268)),
                    (int)(green * IntConstants.GetDouble(49276)), (int)(blue * IntConstants.GetDouble(49284)));
            double m2;
            // m2 is computed one way for lightness below the resolved threshold and another way
            // otherwise; m1 is then derived from it.
            if ((_lightness < IntConstants.GetDouble(49300) ? 1 : 0) != IntConstants.Resolve(49308))
                m2 = _lightness * (IntConstants.GetDouble(49312) + _saturation);
            else
                m2 = _lightness + _saturation - _lightness * _saturation;
            double m1 = IntConstants.GetDouble(49320) * _lightness - m2;
            double m3 = _hue / IntConstants.GetDouble(49328);
            double[] temp = new double[IntConstants.Resolve(49336)];
            // Each entry is the scaled hue shifted by a resolved offset, one per output channel.
            temp[IntConstants.Resolve(49340)] = m3 + IntConstants.GetDouble(49344);
            temp[IntConstants.Resolve(49352)] = m3;
            temp[IntConstants.Resolve(49356)] = m3 - IntConstants.GetDouble(49360);
            double[] colors = new double[IntConstants.Resolve(49368)];
            // The loop reads temp[i] for every index of colors, so temp must be at least as long
            // as colors or an IndexOutOfRangeException follows.
            for (int i = IntConstants.Resolve(49372); i < colors.Length; i += IntConstants.Resolve(49508))
            {
                // Values outside the range are wrapped back by adding or subtracting a resolved
                // span, once per side.
                if ((temp[i] < IntConstants.GetDouble(49376) ? 1 : 0) != IntConstants.Resolve(49384))
                    temp[i] = temp[i] + IntConstants.GetDouble(49388);
                if ((temp[i] > IntConstants.GetDouble(49396) ? 1 : 0) != IntConstants.Resolve(49404))
                    temp[i] = temp[i] - IntConstants.GetDouble(49408);
                // A piecewise function of temp[i] picks between a rising ramp from m1, the plateau
                // m2, a falling ramp, and m1.
                if ((temp[i] < IntConstants.GetDouble(49416) ? 1 : 0) != IntConstants.Resolve(49424))
                    colors[i] = m1 + (m2 - m1) * IntConstants.GetDouble(49428) * temp[i];
                else
                {
                    if ((!(temp[i] >= IntConstants.GetDouble(49436)) ? IntConstants.Resolve(49456) : ((temp[i] < IntConstants.GetDouble(49444) ? 1 : 0) == IntConstants.Resolve(49452) ? 1 : 0)) == 0)
                        colors[i] = m2;
                    else if ((!(temp[i] >= IntConstants.GetDouble(49460)) ? IntConstants.Resolve(49480) : ((temp[i] < IntConstants.GetDouble(49468) ? 1 : 0) == IntConstants.Resolve(49476) ? 1 : 0)) == 0)
                        colors[i] = m1 + (m2 - m1) * IntConstants.GetDouble(49484) * (IntConstants.GetDouble(49492) - temp[i]);
                    else
                        colors[i] = m1;
                }
                colors[i] = colors[i] * IntConstants.GetDouble(49500);
            }
            // Color.FromArgb throws ArgumentException if any truncated component lies outside 0 to
            // 255.
            return System.Drawing.Color.FromArgb(IntConstants.Resolve(49512), (int)colors[IntConstants.Resolve(49516)],
                (int)colors[IntConstants.Resolve(49520)], (int)colors[IntConstants.Resolve(49524)]);
        }

        public static bool operator !=(HSLColor left, HSLColor right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Components are compared with exact double equality, so a NaN component makes a value
        /// unequal to itself.
        /// </summary>
        public static bool operator ==(HSLColor left, HSLColor right)
        {
            if (left.Hue == right.Hue && left.Lightness == right.Lightness)
                return left.Saturation == right.Saturation;
            return false;
        }

        public override bool Equals(object obj)
        {
            // This falls back to ValueType.Equals, which compares the boxed fields and does not go
            // through the == operator.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Hue, Saturation and Lightness are passed as format arguments 0, 1 and 2 of the
            // resolved format string.
            return string.Format(StringTable.Resolve(24508), Hue, Saturation, Lightness);
        }
    }
}
