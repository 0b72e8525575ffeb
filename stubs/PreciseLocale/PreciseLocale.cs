// Stand-in for the PreciseLocale plugin, written from its caller in src/ (xAdvert): the region of
// the machine's culture.
public static class PreciseLocale
{
    public static string GetRegion()
    {
        return System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
    }
}
