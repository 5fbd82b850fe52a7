/*
 * Parses a command and its numbers from the command line, converts between
 * latitude/longitude/height and X, Y, Z or between DMS-style angles and radians, and prints
 * fixed-decimal results. A wrong argument count, a number that won't parse or a bad DMS field
 * prints a message and returns 1.
 */
using System;
using System.Globalization;
using AngleConversion;
using 大地坐标与空间直角坐标;

class Program
{
    internal static int Main(string[] args)
    {
        // Fixes the decimal point to '.' for both parsing and formatting, so results do not depend
        // on the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        AngleConverter converter = new AngleConverter();
        Class_BLHXYZ blhxyz = new Class_BLHXYZ();
        string command = args.Length > 0 ? args[0] : "";
        // The expected length counts the command itself: five numbers for the coordinate commands
        // and one for the angle commands. An unknown command gets 0 and fails the check below.
        int count = command == "blh2xyz" || command == "xyz2blh" ? 6 : command == "dms2rad" || command == "rad2dms" ? 2 : 0;
        double[] v = new double[args.Length];
        for (int i = 1; i < args.Length; i++)
        {
            // v[0] stays unused so that v[i] matches args[i]; any number that fails to parse sets
            // count to 0 to force the usage message.
            if (!double.TryParse(args[i], out v[i])) count = 0;
        }
        if (args.Length != count)
        {
            Console.WriteLine("usage: blh2xyz A INVF B L H | xyz2blh A INVF X Y Z | dms2rad DMS | rad2dms RAD");
            return 1;
        }

        switch (command)
        {
            case "blh2xyz":
                double b = converter.DmsToDegrees(v[3]);
                // dmsError is read after each conversion so the message names the failing
                // argument.
                if (converter.dmsError) return DmsError("B");
                double l = converter.DmsToDegrees(v[4]);
                if (converter.dmsError) return DmsError("L");
                blhxyz.get_ab(v[1], v[2]);
                blhxyz.get_BLH(b, l, v[5]);
                blhxyz.ComputeCurvatureTerms();
                blhxyz.ComputeXyz();
                Console.WriteLine("X {0:F4}\nY {1:F4}\nZ {2:F4}", blhxyz.CartesianX, blhxyz.CartesianY, blhxyz.CartesianZ);
                break;
            case "xyz2blh":
                blhxyz.get_ab(v[1], v[2]);
                blhxyz.get_XYZ(v[3], v[4], v[5]);
                blhxyz.get_B();
                blhxyz.ComputeGeodetic();
                Console.WriteLine("B {0:F8}\nL {1:F8}\nH {2:F4}", converter.DegreesToDms(blhxyz.Latitude), converter.DegreesToDms(blhxyz.Longitude), blhxyz.Height);
                break;
            case "dms2rad":
                double degrees = converter.DmsToDegrees(v[1]);
                if (converter.dmsError) return DmsError("DMS");
                Console.WriteLine("{0:F10} degrees\n{1:F10} rad", degrees, converter.DegreesToRadians(degrees));
                break;
            case "rad2dms":
                Console.WriteLine("{0:F8}", converter.DegreesToDms(converter.RadiansToDegrees(v[1])));
                break;
        }
        return 0;
    }

    static int DmsError(string name)
    {
        Console.WriteLine(name + ": minutes or seconds of 60 or more");
        return 1;
    }
}
