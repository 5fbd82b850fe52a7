/*
 * Converts angles between packed degree-minute-second values (DDD.MMSS, with minutes and seconds
 * in the fraction), decimal degrees and radians. DmsToDegrees reports minutes or seconds of 60 or
 * more through the dmsError flag rather than an exception. Callers check the flag after each call.
 */
using System;

namespace AngleConversion
{
    class AngleConverter
    {
        public bool dmsError = false;

        public double DmsToDegrees(double b)
        {
            dmsError = false;

            double a;
            int d; int f; double c;

            d=(int)b;
            c = (b-d) *100.0;
            // The sign-matched 0.0001 nudge stops float error from truncating a value such as
            // 29.999999 minutes down to 29. For example, 30.3015 gives 30 minutes and 15 seconds,
            // so the result is 30.504167.
            f = (int)(c + Math.Sign(b) / 10000.0);
            if (Math.Abs(f) >= 60)
            {
                dmsError = true;
                return 0;
            }
            else
            {
                c = (c-f) * 100.0;
                if (Math.Abs(c) >= 60)
                {
                    dmsError = true;
                    return 0;
                }
                else
                {
                    a = d + f / 60.0 + c / 3600.0;
                    return a;
                }
            }

        }

        public double DegreesToRadians(double b)
        {
            double a = b * Math.PI / 180.0;
            return a;
        }

        public double RadiansToDegrees(double b)
        {
            double a = b * 180.0 / Math.PI;
            return a;
        }

        public double DegreesToDms(double b)
        {
            double a;
            double d; int f; double c;
            d = (int)b;
            c = (b - d) * 60.0;
            f = (int)c;
            c = Math.Round((c - f) * 60.0, 4);
            // Rounding to four places can reach 60 seconds, which then carries into minutes and,
            // in turn, into degrees. For example, 30.504167 packs back to 30.3015.
            if (Math.Abs(c) >= 60.0)
            {
                c = c - 60.0 * Math.Sign(b);
                f = f + Math.Sign(b);
            }

            if (Math.Abs(f) >= 60)
            {
                f = f - 60 * Math.Sign(b);
                d = d + Math.Sign(b);
            }

            if (d > 360.0)
            {
                d = d - 360.0;
            }

            a = d + f / 100.0 + c / 10000.0;
            return a;
        }
    }
}
