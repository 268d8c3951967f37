// Stand-in for the game's scores server, which is not rebuilt: a small HTTP server on this machine
// that answers Game1's two requests from the scores that it was sent. Game1's address stays as
// written; the standard http_proxy setting sends its requests here. Usage: ScoreServer [port]
using System.Net;
using System.Xml.Linq;

var port = args.Length > 0 ? args[0] : "8090";
var listener = new HttpListener();
listener.Prefixes.Add("http://+:" + port + "/");
listener.Start();
Console.WriteLine("[scores] listening on port " + port);

var rows = new List<Row>();
while (true)
{
    var context = listener.GetContext();
    var query = context.Request.QueryString;
    var reply = "";
    if (context.Request.Url.AbsolutePath != "/monsxml.aspx")
        context.Response.StatusCode = 404;
    else if (query["val"] == "insert")
    {
        rows.Add(new Row(query["id"], query["name"], int.Parse(query["floor"]), int.Parse(query["score"])));
        Console.WriteLine("[scores] saved " + query["name"] + ": " + query["score"]);
    }
    else if (query["val"] == "show")
        reply = Show(rows, query["viewid"]).ToString();
    else
        context.Response.StatusCode = 400;
    using (var writer = new StreamWriter(context.Response.OutputStream))
        writer.Write(reply);
}

// The top 20 by score, then the viewer's own best with its rank; blank rows where there are fewer.
static XElement Show(List<Row> rows, string viewid)
{
    var ranked = rows.OrderByDescending(row => row.Score).Select((row, index) => (rank: index + 1, row)).ToList();
    var top = ranked.Take(20).Select(entry => Item(entry.rank, entry.row)).ToList();
    while (top.Count < 20)
        top.Add(Item(0, null));
    var best = ranked.FirstOrDefault(entry => entry.row.Id == viewid);
    return new XElement("scores", top, Item(best.rank, best.row));
}

static XElement Item(int rank, Row row)
{
    return new XElement("item",
        new XElement("Rank", row == null ? "" : rank.ToString()),
        new XElement("name", row?.Name ?? ""),
        new XElement("floor", row?.Floor.ToString() ?? ""),
        new XElement("score", row?.Score.ToString() ?? ""));
}

record Row(string Id, string Name, int Floor, int Score);
