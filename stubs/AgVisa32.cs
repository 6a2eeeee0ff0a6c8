// Stand-in for the VISA C library wrapper (AgVisa32) the program uses to talk to the X-Apps: each
// session it opens reaches the simulated X-App at that address (XApp.cs).
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using SimBench;

public static class AgVisa32
{
    public const int VI_ATTR_TMO_VALUE = 0x3FFF001A;
    private const int VI_ERROR_INV_OBJECT = unchecked((int)0xBFFF000E);

    private static readonly Dictionary<int, XApp> sessions = new Dictionary<int, XApp>();
    private static int nextSession = 1;

    public static int viOpenDefaultRM(out int sesn)
    {
        sesn = nextSession++;
        return 0;
    }

    public static int viOpen(int sesn, string viDesc, int mode, int timeout, out int vi)
    {
        vi = nextSession++;
        sessions[vi] = XApp.open(viDesc);
        return 0;
    }

    public static int viSetAttribute(int vi, int attrName, int attrValue)
    {
        return 0;
    }

    public static int viPrintf(int vi, string writeFmt)
    {
        XApp xApp;
        if (!sessions.TryGetValue(vi, out xApp)) return VI_ERROR_INV_OBJECT;
        xApp.write(writeFmt);
        return 0;
    }

    // The format's one conversion (such as %f) takes the number
    public static int viPrintf(int vi, string writeFmt, double arg)
    {
        return viPrintf(vi, new Regex("%[^a-zA-Z%]*[a-zA-Z]+").Replace(writeFmt, arg.ToString("R", CultureInfo.InvariantCulture), 1));
    }

    public static int viRead(int vi, out string buf, int count)
    {
        XApp xApp;
        buf = "";
        if (!sessions.TryGetValue(vi, out xApp)) return VI_ERROR_INV_OBJECT;
        buf = xApp.read(count);
        return 0;
    }

    public static int viClose(int vi)
    {
        sessions.Remove(vi);
        return 0;
    }
}
