namespace App
{
    /// <summary>
    /// Stand-in for the product's hidden string table, which is not part of this repository. It
    /// decodes nothing and holds no text: each id comes back as a placeholder that names it ("S" and
    /// the id), so distinct ids give distinct strings, safe in file names, URLs and XML. The four
    /// names the files call are one lookup.
    /// </summary>
    internal static class StringTable
    {
        private static string Lookup(int id)
        {
            return "S" + id;
        }

        internal static string Get(int id) { return Lookup(id); }

        internal static string GetString(int id) { return Lookup(id); }

        internal static string Str(int id) { return Lookup(id); }

        internal static string Msg(int id) { return Lookup(id); }
    }
}
