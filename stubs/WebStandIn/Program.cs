// Stand-in for the two web sites Solberio reads (neither can be reached here): the tab site searched by
// Solberio.NetSongManager and the chord service read by nsSongData.GuitarChordManager.LoadFromApi.
// It serves its own small catalogue on http://127.0.0.1:PORT/ (PORT from the command line), in the shapes
// the program's parsers read:
//   /search.php?value=WORDS&search_type=title   songs whose title holds WORDS (ReadSongsPage)
//   /tabs/ID                                    a song's tab page, chords over lyrics (CreateSong)
//   /api/?request=chords&chord=ROOT&type=xml    the guitar shapes of a root (LoadFromApi)
// Lines end in CRLF, as the parsers expect. Unknown pages answer 404.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

static class Program
{
    class Tab
    {
        public int Id; public string Artist, Title, Type; public string[] Sheet;
        public Tab(int id, string artist, string title, string type, params string[] sheet)
        { Id = id; Artist = artist; Title = title; Type = type; Sheet = sheet; }
    }

    static readonly Tab[] Tabs =
    {
        new Tab(1, "The Quiet Tides", "Lights Over Harbor", "chords",
            "Db     Gb/Bb",
            "Lights are low on the harbor",
            "Ab7        D#m",
            "Boats come slowly home",
            "",
            "A#m7 Asus4/C#      E",
            "Over the water",
            "Nobody waits"),
        new Tab(2, "The Quiet Tides", "Lights Over Harbor", "tab", "e|---0---3---|", "B|---1---0---|"),
        new Tab(3, "The Quiet Tides", "Harbor Morning", "chords", "G       C", "Morning on the quay"),
        new Tab(4, "Mara Vell", "Paper Harbor", "bass", "E|---5---7---|"),
        new Tab(5, "Mara Vell", "Slow River", "chords", "Am      F", "Slow river running"),
    };

    // Root -> shapes as modifier and frets of the strings e a d g b e2 ("x" = not played).
    static readonly string[][] Shapes =
    {
        new[] { "C", "major x 3 2 0 1 0", "minor x 3 5 5 4 3", "7 x 3 2 3 1 0" },
        new[] { "C#", "major x 4 6 6 6 4", "minor x 4 6 6 5 4" },
        new[] { "D", "major x x 0 2 3 2", "minor x x 0 2 3 1" },
        new[] { "D#", "major x 6 8 8 8 6", "minor x 6 8 8 7 6" },
        new[] { "E", "major 0 2 2 1 0 0", "minor 0 2 2 0 0 0" },
        new[] { "F", "major 1 3 3 2 1 1", "minor 1 3 3 1 1 1" },
        new[] { "F#", "major 2 4 4 3 2 2", "minor 2 4 4 2 2 2" },
        new[] { "G", "major 3 2 0 0 0 3", "minor 3 5 5 3 3 3" },
        new[] { "G#", "major 4 6 6 5 4 4", "minor 4 6 6 4 4 4" },
        new[] { "A", "major x 0 2 2 2 0", "minor x 0 2 2 1 0" },
        new[] { "A#", "major x 1 3 3 3 1", "minor x 1 3 3 2 1" },
        new[] { "B", "major x 2 4 4 4 2", "minor x 2 4 4 3 2" },
    };

    static readonly Regex ChordToken = new Regex(@"\S+");
    static readonly Regex ChordLine = new Regex(@"^\s*([A-G][#b]?(m|maj|sus|dim|aug|add|[0-9])*(/[A-G][#b]?)?\s*)+$");

    static void Main(string[] args)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
        listener.Start();
        Console.WriteLine("listening on http://127.0.0.1:" + args[0] + "/");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string page = Answer(context.Request.Url);
            byte[] body = Encoding.UTF8.GetBytes(page ?? "not found");
            context.Response.StatusCode = page == null ? 404 : 200;
            context.Response.ContentType = page != null && page.StartsWith("<?xml") ? "text/xml" : "text/html";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    static string Answer(Uri url)
    {
        string site = url.GetLeftPart(UriPartial.Authority) + "/";
        if (url.AbsolutePath == "/search.php")
            return SearchPage(site, Query(url, "value") ?? "");
        if (url.AbsolutePath.StartsWith("/tabs/"))
        {
            Tab tab = Tabs.FirstOrDefault(t => "/tabs/" + t.Id == url.AbsolutePath);
            return tab == null ? null : TabPage(tab);
        }
        if (url.AbsolutePath == "/api/" && Query(url, "request") == "chords")
        {
            string[] shapes = Shapes.FirstOrDefault(s => s[0] == Query(url, "chord"));
            return shapes == null ? null : ChordXml(shapes);
        }
        return null;
    }

    static string Query(Uri url, string name)
    {
        foreach (string pair in url.Query.TrimStart('?').Split('&'))
        {
            string[] kv = pair.Split(new[] { '=' }, 2);
            if (kv[0] == name && kv.Length == 2)
                return Uri.UnescapeDataString(kv[1].Replace('+', ' '));
        }
        return null;
    }

    // Rows of artist line (left out when the artist is the one above), song line, type line.
    static string SearchPage(string site, string words)
    {
        var page = new StringBuilder("<html>\r\n<head><title>Search</title></head>\r\n<body>\r\n<table>\r\n");
        page.Append("<tr><th>Artist :</th><th>Song</th><th>Type</th></tr>\r\n");
        string lastArtist = null;
        foreach (Tab tab in Tabs.Where(t => t.Title.IndexOf(words, StringComparison.OrdinalIgnoreCase) >= 0))
        {
            page.Append("<tr>\r\n");
            if (tab.Artist != lastArtist)
                page.Append("<td><a href=\"" + site + "artist/" + Uri.EscapeDataString(tab.Artist) + "\">" + tab.Artist + "</a></td>\r\n");
            else
                page.Append("<td></td>\r\n");
            lastArtist = tab.Artist;
            page.Append("<td>\r\n<a href=\"" + site + "tabs/" + tab.Id + "\" class=\"song\"><b>" + tab.Title + "</b></a>\r\n</td>\r\n");
            page.Append("<td><strong>" + tab.Type + "</strong></td></tr>\r\n");
        }
        return page.Append("</table>\r\n</body>\r\n</html>\r\n").ToString();
    }

    // The sheet sits in the page's second <pre>; each chord of a chord line is wrapped in <span></span>.
    static string TabPage(Tab tab)
    {
        var page = new StringBuilder("<html>\r\n<head><title>" + tab.Title + " " + tab.Type + " by " + tab.Artist + "</title></head>\r\n<body>\r\n");
        page.Append("<pre>Tuning: E A D G B E</pre>\r\n<pre>\r\n");
        foreach (string line in tab.Sheet)
            page.Append((ChordLine.IsMatch(line) ? ChordToken.Replace(line, "<span>$0</span>") : line) + "\r\n");
        return page.Append("</pre>\r\n<div>Stand-in tab page</div>\r\n</body>\r\n</html>\r\n").ToString();
    }

    static string ChordXml(string[] shapes)
    {
        string[] strings = { "e", "a", "d", "g", "b", "e2" };
        var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<chords>\r\n");
        foreach (string shape in shapes.Skip(1))
        {
            string[] parts = shape.Split(' ');
            xml.Append("<chord><name>" + shapes[0] + "</name><modf>" + parts[0] + "</modf>");
            for (int i = 0; i < strings.Length; i++)
                xml.Append("<" + strings[i] + ">" + parts[i + 1] + "</" + strings[i] + ">");
            xml.Append("</chord>\r\n");
        }
        return xml.Append("</chords>\r\n").ToString();
    }
}
