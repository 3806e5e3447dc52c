/*
 * Exercises the running site end to end. Each test posts partner messages to the .aspx pages
 * through Site, then checks the HTTP answer and the Orders or ApplicationLog rows. Tests seed
 * their own orders with fresh ids, so their checks touch only those rows. The PhotoCreate list
 * test first clears every PhotoCreate order.
 */
using System.Net;
using Xunit;
using static Partner.Tests.Site;

namespace Partner.Tests;

public class SiteTests
{
    /// <summary>
    /// Each case pairs a page name with the partner stored for it. The rpi page takes a
    /// Notification in the raw body, and its status accepted must be saved as Received; every other
    /// page takes an order_status_message in the form. The status time must be filled even though
    /// the message carries none.
    /// </summary>
    [Theory]
    [InlineData("ColorCentric", "ColorCentric")]
    [InlineData("Entourage", "Entourage")]
    [InlineData("MarathonPress", "MarathonPress")]
    [InlineData("PhotoCreate", "PhotoCreate")]
    [InlineData("WestCanadian", "WestCanadian")]
    [InlineData("couture", "Couture")]
    [InlineData("dpi", "DPI")]
    [InlineData("ed", "ED")]
    [InlineData("kabook", "Kabook")]
    [InlineData("progressive", "Progressive")]
    [InlineData("rastar", "Rastar")]
    [InlineData("rpi", "RPI")]
    [InlineData("woyc", "WOYC")]
    [InlineData("zookbinders", "ZB")]
    public async Task EventPage_SetsThePostedStatusOnItsPartnersOrder(string page, string partner)
    {
        string orderId = Seed(partner);

        var (status, body) = page == "rpi"
            ? await PostBody(page, RpiNotification(orderId, "accepted"))
            : await PostForm(page, Message(orderId, "Received"));

        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Contains("<code>0</code><message>Success</message>", body);
        Assert.Equal("Received", Order(orderId)[0]);
        Assert.NotEqual("", Order(orderId)[1]);
    }

    [Fact]
    public async Task PhotoCreateOrderList_ListsExactlyPhotoCreatesPendingOrders()
    {
        // Clearing every PhotoCreate row first makes the listed set exactly the orders seeded
        // here. The received order drops out because it is no longer Pending, and the ColorCentric
        // order drops out by partner. The expected order relies on first getting the lower
        // OrderId.
        Execute("DELETE FROM Orders WHERE Partner = $p", "PhotoCreate");
        string first = Seed("PhotoCreate"), second = Seed("PhotoCreate"), received = Seed("PhotoCreate");
        Seed("ColorCentric");
        await PostForm("PhotoCreate", Message(received, "Received"));

        var (_, body) = await Send("PhotoCreateOrderList", null);

        Assert.Equal($"<orders><order><partner_order_id>{first}</partner_order_id></order><order><partner_order_id>{second}</partner_order_id></order></orders>", body);
    }

    /// <summary>
    /// Each page has its own code for an empty post: 1 for ColorCentric, -1 for woyc and 500 for
    /// Entourage. The rpi page answers 204, and since Contains with an empty string always holds,
    /// only its status is really checked.
    /// </summary>
    [Theory]
    [InlineData("ColorCentric", HttpStatusCode.OK, "<code>1</code><message>No Data</message>")]
    [InlineData("woyc", HttpStatusCode.OK, "<code>-1</code><message>No Data</message>")]
    [InlineData("Entourage", HttpStatusCode.OK, "<code>500</code><message>No Data</message>")]
    [InlineData("rpi", HttpStatusCode.NoContent, "")]
    public async Task EmptyPost_AnswersNoData(string page, HttpStatusCode expectedStatus, string expectedBody)
    {
        var (status, body) = await PostBody(page, "");

        Assert.Equal(expectedStatus, status);
        Assert.Contains(expectedBody, body);
    }

    [Fact]
    public async Task MalformedXml_AnswersAnErrorWithoutTheParsersMessage()
    {
        // The XML is cut off after an opening tag, so it cannot parse, and each page answers with
        // its own code and a fixed message.
        var (_, colorCentric) = await PostForm("ColorCentric", "<order_status_message><partner_order_id>");
        var (_, woyc) = await PostForm("woyc", "<order_status_message><partner_order_id>");

        Assert.Contains("<code>1</code><message>Error Processing Message</message>", colorCentric);
        Assert.Contains("<code>-1</code><message>Error Processing Message</message>", woyc);
    }

    [Fact]
    public async Task OrderOfAnotherPartner_IsNotFoundAndStaysAsItWas()
    {
        string entourageOrder = Seed("Entourage"), woycOrder = Seed("WOYC");

        // Each page looks the id up under its own partner only, so none finds an order. Even so,
        // woyc and Entourage answer Success with their codes, while couture and rpi answer code 1,
        // and rpi also returns 400.
        var (_, woyc) = await PostForm("woyc", Message(entourageOrder, "Received"));
        var (_, entourage) = await PostForm("Entourage", Message(woycOrder, "Received"));
        var (_, couture) = await PostForm("couture", Message(woycOrder, "Received"));
        var (rpiStatus, rpi) = await PostBody("rpi", RpiNotification(woycOrder, "accepted"));

        Assert.Contains("<code>-1</code><message>Success</message>", woyc);
        Assert.Contains("<code>500</code><message>Success</message>", entourage);
        Assert.Contains("<code>1</code>", couture);
        Assert.Equal(HttpStatusCode.BadRequest, rpiStatus);
        Assert.Contains("<code>1</code>", rpi);
        Assert.Equal("Pending", Order(entourageOrder)[0]);
        Assert.Equal("Pending", Order(woycOrder)[0]);
    }

    [Fact]
    public async Task Redo_IsTakenOffTheOrderId()
    {
        string orderId = Seed("WOYC");

        // The id is posted with _REDO appended, and the seeded order without that suffix must
        // change.
        var (_, body) = await PostForm("woyc", Message(orderId + "_REDO", "Received"));

        Assert.Contains("<code>0</code>", body);
        Assert.Equal("Received", Order(orderId)[0]);
    }

    [Fact]
    public async Task Entourage_RawBodyWithPrefixesAndAttributes_UpdatesTheOrderAndLogsIt()
    {
        string orderId = Seed("Entourage");

        // The raw body carries an XML declaration, a prefix with its namespace and an extra
        // attribute, none of which may stop the update. Single then requires exactly one ACK
        // RECEIPT log row whose message contains the id.
        var (_, body) = await PostBody("Entourage", $"<?xml version=\"1.0\"?><e:order_status_message xmlns:e=\"urn:entourage\" version=\"2\"><e:partner_order_id>{orderId}</e:partner_order_id><e:order_status>Shipped</e:order_status></e:order_status_message>");

        Assert.Contains("<code>0</code>", body);
        Assert.Equal("Shipped", Order(orderId)[0]);
        Assert.Single(Query("SELECT Source FROM ApplicationLog WHERE Category = 'ACK RECEIPT' AND Message LIKE '%' || $id || '%'", orderId));
    }

    [Fact]
    public async Task Rpi_TranslatesNotificationsAndShipments()
    {
        string rejected = Seed("RPI"), shipped = Seed("RPI"), unknown = Seed("RPI");

        await PostBody("rpi", RpiNotification(rejected, "Rejected"));
        await PostBody("rpi", $"<Shipment><OrderID>{shipped}</OrderID><ShipDate>2026-12-01</ShipDate><ShipMethod>UPS Ground &amp; Air</ShipMethod><TrackingNum>1Z999</TrackingNum></Shipment>");
        await PostBody("rpi", RpiNotification(unknown, "pending"));
        var (neither, neitherBody) = await PostBody("rpi", $"<Order><OrderID>{unknown}</OrderID></Order>");

        // A Rejected notification is stored as Voided. A Shipment sets Shipped, the ship date at
        // midnight, the decoded ship method and the tracking number. A pending notification
        // changes nothing, not even the status time, and any other root element gets 400.
        Assert.Equal("Voided", Order(rejected)[0]);
        Assert.Equal(new[] { "Shipped", "2026-12-01 00:00:00", "UPS Ground & Air", "1Z999" }, Order(shipped));
        Assert.Equal(new[] { "Pending", "", "", "" }, Order(unknown));
        Assert.Equal(HttpStatusCode.BadRequest, neither);
        Assert.Contains("<code>1</code><message>Missing Notification/Shipment Element</message>", neitherBody);
    }

    [Fact]
    public async Task PostedEvent_ReachesTheEventLog()
    {
        string orderId = Seed("ED");

        await PostForm("ed", Message(orderId, "Received"));

        // The event log is searched as .log files anywhere under SITE_EVENTLOG, and one of them
        // must hold the arrival text together with the posted id.
        string folder = Environment.GetEnvironmentVariable("SITE_EVENTLOG") ?? "../run/eventlog";
        Assert.Contains(Directory.GetFiles(folder, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText),
            entry => entry.Contains("An incoming event has arrived") && entry.Contains(orderId));
    }
}
