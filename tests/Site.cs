/*
 * Gives the tests their access to the running site and its SQLite database. Helpers build partner
 * XML, send it to a page either as a form field or as the raw body, and return the status code and
 * body. Seed, Order, Query and Execute read and write rows directly. Every database call opens and
 * disposes its own connection.
 */
using System.Net;
using Microsoft.Data.Sqlite;

namespace Partner.Tests;

/// <summary>
/// The started site (SITE_URL) and its database (SITE_DB), as ./test.sh gives them.
/// </summary>
public static class Site
{
    static readonly HttpClient Client = new() { BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/") };
    static readonly string Db = Environment.GetEnvironmentVariable("SITE_DB") ?? "../src/App_Data/Backend.db";

    /// <summary>
    /// Values go in without escaping, so an id or status containing &lt; or &amp; would produce
    /// malformed XML.
    /// </summary>
    public static string Message(string orderId, string status) =>
        $"<order_status_message><partner_order_id>{orderId}</partner_order_id><order_status>{status}</order_status></order_status_message>";

    public static string RpiNotification(string orderId, string status) =>
        $"<Notification><OrderID>{orderId}</OrderID><Status>{status}</Status></Notification>";

    /// <summary>
    /// The XML is sent url-encoded in the form field xmlString, whereas PostBody sends it as the
    /// whole request body.
    /// </summary>
    public static Task<(HttpStatusCode, string)> PostForm(string page, string xml) =>
        Send(page, new FormUrlEncodedContent(new Dictionary<string, string> { ["xmlString"] = xml }));

    public static Task<(HttpStatusCode, string)> PostBody(string page, string body) =>
        Send(page, new StringContent(body, System.Text.Encoding.UTF8, "text/xml"));

    public static async Task<(HttpStatusCode, string)> Send(string page, HttpContent? content)
    {
        // Null content sends a GET. The page name gets .aspx appended, so Send("rpi", c) posts to
        // rpi.aspx under the base address. Non-success codes come back as values, not as
        // exceptions.
        using var response = content == null ? await Client.GetAsync(page + ".aspx") : await Client.PostAsync(page + ".aspx", content);
        return (response.StatusCode, await response.Content.ReadAsStringAsync());
    }

    /// <summary>Inserts a Pending order of the partner and returns its partner order id.</summary>
    public static string Seed(string partner)
    {
        // For example, Seed("WOYC") gives WOYC- followed by the first ten hex digits of a new
        // GUID. The order's other columns take their table defaults.
        string orderId = partner + "-" + Guid.NewGuid().ToString("N")[..10];
        Execute("INSERT INTO Orders (Partner, PartnerOrderId) VALUES ($p, $id)", partner, orderId);
        return orderId;
    }

    /// <summary>Status, status time, ship method and tracking number of the order.</summary>
    public static string[] Order(string orderId) =>
        Query("SELECT OrderStatus, StatusDateTime, ShipMethod, TrackingNumber FROM Orders WHERE PartnerOrderId = $id", orderId).Single();

    public static List<string[]> Query(string sql, string id)
    {
        using var connection = Open();
        using var command = new SqliteCommand(sql, connection);
        command.Parameters.AddWithValue("$id", id);
        using var reader = command.ExecuteReader();
        var rows = new List<string[]>();
        while (reader.Read())
            rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? "" : reader.GetString(i)).ToArray());
        return rows;
    }

    /// <summary>
    /// Both $p and $id are always bound. The id defaults to empty for statements that use only $p.
    /// </summary>
    public static void Execute(string sql, string partner, string id = "")
    {
        using var connection = Open();
        using var command = new SqliteCommand(sql, connection);
        command.Parameters.AddWithValue("$p", partner);
        command.Parameters.AddWithValue("$id", id);
        command.ExecuteNonQuery();
    }

    static SqliteConnection Open()
    {
        var connection = new SqliteConnection($"Data Source={Db};Default Timeout=30");
        connection.Open();
        return connection;
    }
}
