/*
 * Runs Program.Main in-process with captured console output and checks exact exit codes and text
 * for each command and for the error paths.
 */
using System;
using System.IO;
using Xunit;

public class ProgramTests
{
    const string A = "6378137", INVF = "298.257223563";

    /// <summary>
    /// Redirects Console output to a fresh writer before each call so only this run's text is
    /// returned.
    /// </summary>
    static (int, string) Run(params string[] args)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        int code = Program.Main(args);
        return (code, output.ToString());
    }

    [Fact]
    public void Blh2xyz()
    {
        Assert.Equal((0, "X -2266399.9860\nY 5011743.4330\nZ 3218279.9226\n"), Run("blh2xyz", A, INVF, "30.3000", "114.2000", "50"));
    }

    /// <summary>
    /// The first row reverses the Blh2xyz case. The next two differ only in the sign of Z and flip
    /// the latitude, and longitude 285 shows that negative Y maps above 180.
    /// </summary>
    [Theory]
    [InlineData("-2266399.9860", "5011743.4330", "3218279.9226", "B 30.30000000\nL 114.20000000\nH 50.0000\n")]
    [InlineData("1169256.8587", "-4363726.0038", "4487419.1195", "B 45.00000000\nL 285.00000000\nH 100.0000\n")]
    [InlineData("1169256.8587", "-4363726.0038", "-4487419.1195", "B -45.00000000\nL 285.00000000\nH 100.0000\n")]
    [InlineData("1495150.2879", "2139946.0687", "5808064.4277", "B 65.56280914\nL 55.03307448\nH 7435.5966\n")]
    public void Xyz2blh(string x, string y, string z, string expected)
    {
        Assert.Equal((0, expected), Run("xyz2blh", A, INVF, x, y, z));
    }

    [Theory]
    [InlineData("30.3000", "30.5000000000 degrees\n0.5323254219 rad\n")]
    [InlineData("-30.3000", "-30.5000000000 degrees\n-0.5323254219 rad\n")]
    public void Dms2rad(string dms, string expected)
    {
        Assert.Equal((0, expected), Run("dms2rad", dms));
    }

    [Fact]
    public void Rad2dms()
    {
        Assert.Equal((0, "57.17448062\n"), Run("rad2dms", "1"));
    }

    /// <summary>
    /// 30.6000 has 60 minutes and 30.2975 has 75 seconds; the negative rows check that the sign
    /// does not hide the error.
    /// </summary>
    [Theory]
    [InlineData("30.6000")]
    [InlineData("30.2975")]
    [InlineData("-30.6000")]
    [InlineData("-30.2975")]
    public void SixtyMinutesOrSecondsExitsWithError(string b)
    {
        Assert.Equal((1, "B: minutes or seconds of 60 or more\n"), Run("blh2xyz", A, INVF, b, "114.2000", "50"));
    }

    /// <summary>
    /// Covers a missing number, a non-numeric height and an unknown command.
    /// </summary>
    [Theory]
    [InlineData("dms2rad")]
    [InlineData("blh2xyz", A, INVF, "30.3000", "114.2000", "x")]
    [InlineData("convert", "1")]
    public void WrongCommandOrArgumentsPrintsUsage(params string[] args)
    {
        var (code, output) = Run(args);
        Assert.Equal(1, code);
        Assert.StartsWith("usage:", output);
    }
}
