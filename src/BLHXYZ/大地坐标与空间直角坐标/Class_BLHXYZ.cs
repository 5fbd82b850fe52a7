/*
 * Converts between geodetic latitude, longitude and height and Earth-centred X, Y, Z on an
 * ellipsoid given by its semi-major axis and inverse flattening. The steps share fields, so order
 * matters. The forward path is get_ab, get_BLH, ComputeCurvatureTerms, ComputeXyz. The inverse
 * path is get_ab, get_XYZ, get_B, ComputeGeodetic. Angles stay in radians until ComputeGeodetic
 * returns degrees.
 */
using System;

namespace 大地坐标与空间直角坐标
{
    class Class_BLHXYZ
    {
        public double SemiMajorAxis = 0, Flattening = 0;
        private double e2 = 0;
        private double N = 0, W = 0;
        public double Latitude = 0, Longitude = 0, Height = 0;
        public double CartesianX = 0, CartesianY = 0, CartesianZ = 0;
        private double tgB = 0;


        /// <summary>
        /// The second argument is the inverse flattening, so flattening is stored as its
        /// reciprocal.
        /// </summary>
        public void get_ab(double aa,double AA)
        {
            SemiMajorAxis = aa;
            Flattening = 1.0/AA;
        }

        public void get_BLH(double bb, double ll, double hh)
        {
            Latitude = (bb / 180.0) * Math.PI;
            Longitude = (ll / 180.0) * Math.PI;
            Height = hh;
        }

        public void ComputeCurvatureTerms()
        {
            // e2 is the first eccentricity squared and N the prime-vertical radius. Both read
            // Latitude, so this must run after Latitude is set.
            e2 = (2.0 * Flattening - Math.Pow(Flattening, 2.0));
            W = Math.Sqrt(1.0 - e2 * Math.Pow(Math.Sin(Latitude), 2.0));
            N = SemiMajorAxis / W;
        }

        public void ComputeXyz()
        {
            CartesianX = (N + Height) * Math.Cos(Latitude) * Math.Cos(Longitude);
            CartesianY = (N + Height) * Math.Cos(Latitude) * Math.Sin(Longitude);
            CartesianZ = (N * (1.0 - e2) + Height) * Math.Sin(Latitude);
        }



        public void get_XYZ(double xx, double yy, double zz)
        {
            CartesianX = xx;
            CartesianY = yy;
            CartesianZ = zz;
        }




        public void get_B()
        {
            ComputeCurvatureTerms(); 
            // The first guess is the spherical Z/p, where p is the distance from the Z axis. Each
            // pass sets tgB to Z/p + a·e2·tgB/(p·sqrt(1+(1-e2)·tgB²)) until the change falls below
            // 1e-15 of tgB.
            tgB = CartesianZ / Math.Sqrt(Math.Pow(CartesianX, 2.0) + Math.Pow(CartesianY, 2.0));
            double step = 0;
            do
            {
                ComputeCurvatureTerms();
                step = CartesianZ / Math.Sqrt(Math.Pow(CartesianX, 2.0) + Math.Pow(CartesianY, 2.0)) +
                    SemiMajorAxis * e2 * tgB / Math.Sqrt(Math.Pow(CartesianX, 2.0) + Math.Pow(CartesianY, 2.0)) / Math.Sqrt(1.0 + (1.0 - e2) * Math.Pow(tgB, 2.0)) - tgB;
                tgB = tgB + step;
            } while (Math.Abs(step) > 1e-15 * Math.Abs(tgB));

            Latitude = Math.Atan(tgB);
        }

        public void ComputeGeodetic()
        {
            Longitude = Math.Asin(CartesianY / Math.Sqrt(Math.Pow(CartesianX, 2.0) + Math.Pow(CartesianY, 2.0)));
            // Asin only spans -90° to 90°, so negative X is mirrored through π - L and negative
            // results are shifted by 2π, giving 0 to 360°. For example, X=-1, Y=-1 gives 225°.
            if (CartesianX < 0 && CartesianY > 0) Longitude = Math.PI - Longitude;
            else if (CartesianX < 0 && CartesianY <= 0) Longitude = Math.PI - Longitude;
            else if (CartesianX > 0 && CartesianY < 0) Longitude = Math.PI * 2 + Longitude;
            if (Longitude < 0) Longitude = Longitude + Math.PI * 2;

            Height = Math.Sqrt(Math.Pow(CartesianX, 2.0) + Math.Pow(CartesianY, 2.0)) / Math.Cos(Latitude) - SemiMajorAxis / Math.Sqrt(1.0 - e2 * Math.Pow(Math.Sin(Latitude), 2.0));

            // From here on, Latitude and Longitude hold degrees, so a later ComputeXyz or
            // ComputeGeodetic would misread them as radians.
            Latitude = Latitude / Math.PI * 180.0;
            Longitude = Longitude / Math.PI * 180.0;
        }
    }
}
