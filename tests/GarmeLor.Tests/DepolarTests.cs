/*
 * Exercises the warehouse (DEPOLAR) routes end to end through an API client whose licence check
 * answers yes, with each test under its own company database name so the tests don't share rows.
 * Rows go in through the insert route, or through direct SQL where a test needs an index, a
 * dropped table or rows the API doesn't write. They are read back through the list, lookup, search
 * and paged sync routes. One test bypasses the API and queries the same database with the EF
 * context to check entity identity.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using GarmeLor.Data;
using GarmeLor.Models;
using Microsoft.EntityFrameworkCore;

namespace GarmeLor.Tests;

[Collection("api")]
public class DepolarTests(ApiFixture api)
{
    /// <summary>
    /// Client() with no argument replaces the licence check with one that answers true, so the
    /// made-up credentials from Credentials pass.
    /// </summary>
    readonly HttpClient _client = api.Client();

    /// <summary>
    /// Builds a warehouse whose create and last-update dates are both set to changed, which is the
    /// date sync filters on. The byte, short, bool, double and over-32-bit long values are fixed so
    /// the tests can check that each type survives the round trip.
    /// </summary>
    static DEPOLAR Depo(int no, string adi, DateTime changed, Guid? guid = null) => new()
    {
        dep_no = no, dep_Guid = guid ?? Guid.NewGuid(), dep_adi = adi, dep_grup_kodu = "G" + no, dep_create_date = changed,
        dep_lastup_date = changed, dep_tipi = 2, dep_DBCno = 3, dep_iptal = true, dep_gps_enlem = 41.5, dep_Hash = 1L << 40
    };

    [Fact]
    public async Task Warehouses_are_listed_found_and_searched_with_their_typed_fields()
    {
        string a = HttpExtensions.Credentials("DEPOLAR_READ");
        var merkez = Depo(11, "Merkez Depo", new DateTime(2025, 1, 2, 3, 4, 5));
        var sube = Depo(12, "Şube Depo", new DateTime(2025, 2, 3));
        // Both rows go in one request, and the reply reports how many were added.
        Assert.Equal("2 depo kaydı başarıyla eklendi.", await _client.PostOkAsync($"api/DEPOLAR/insert/{a}", new[] { merkez, sube }));

        var all = await _client.GetJsonAsync($"api/DEPOLAR/{a}");
        // The list comes back in dep_no order, 11 then 12.
        Assert.Equal([11, 12], all.EnumerateArray().Select(d => d.GetProperty("dep_no").GetInt32()));
        var first = all[0].Deserialize<DEPOLAR>(ApiFixture.Json)!;
        Assert.Equal(merkez.dep_Guid, first.dep_Guid);
        Assert.Equal(merkez.dep_create_date, first.dep_create_date);
        Assert.Equal((byte)2, first.dep_tipi);
        Assert.Equal((short)3, first.dep_DBCno);
        Assert.True(first.dep_iptal);
        Assert.Equal(41.5, first.dep_gps_enlem);
        Assert.Equal(1L << 40, first.dep_Hash);
        // Depo never sets these three fields, yet they come back as 111, an empty string and 1
        // January 1899, so the insert path or the database fills them in.
        Assert.Equal((short)111, first.dep_fileid);
        Assert.Equal("", first.dep_cadde);
        Assert.Equal(new DateTime(1899, 1, 1), first.dep_KilitTarihi);

        var found = await _client.GetJsonAsync($"api/DEPOLAR/{a}/{sube.dep_Guid}");
        Assert.Equal("Şube Depo", found.GetProperty("dep_adi").GetString());
        // An unknown Guid gives 404, while a segment that isn't a Guid gives 400.
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"api/DEPOLAR/{a}/{Guid.NewGuid()}")).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await _client.GetAsync($"api/DEPOLAR/{a}/not-a-guid")).StatusCode);

        // Only warehouse 12 is returned for kod=2 together with the lower-case name part şube.
        var search = await _client.GetJsonAsync($"api/DEPOLAR/search/{a}?kod=2&adi=şube");
        Assert.Equal([12], search.EnumerateArray().Select(d => d.GetProperty("dep_no").GetInt32()));
    }

    [Fact]
    public async Task Sync_pages_the_latest_row_of_each_warehouse_changed_since_the_date()
    {
        string a = HttpExtensions.Credentials("DEPOLAR_SYNC");
        var guid = Guid.NewGuid();
        // Warehouse 1 changed before the cutoff, and warehouse 2 has two rows sharing one number
        // and Guid, of which only the later, son, is returned.
        await _client.PostOkAsync($"api/DEPOLAR/insert/{a}", new[]
        {
            Depo(1, "eski", new DateTime(2024, 1, 1)),
            Depo(2, "ilk", new DateTime(2025, 1, 1), guid),
            Depo(2, "son", new DateTime(2025, 3, 1), guid),
            Depo(3, "üçüncü", new DateTime(2025, 2, 1)),
        });

        // The route takes the date, then the page number, then the page size. With one row per
        // page, the two rows since the cutoff make two pages, and the earlier-changed warehouse 3
        // comes first, so rows are ordered by change date ascending.
        var page = await _client.GetJsonAsync($"api/DEPOLAR/sync/{a}/2024-06-01/1/1");
        Assert.Equal(2, page.GetProperty("totalRecordCount").GetInt32());
        Assert.Equal(2, page.GetProperty("totalPageCount").GetInt32());
        Assert.Equal("üçüncü", page.GetProperty("data")[0].GetProperty("dep_adi").GetString());

        page = await _client.GetJsonAsync($"api/DEPOLAR/sync/{a}/2024-06-01/2/1");
        Assert.Equal("son", page.GetProperty("data")[0].GetProperty("dep_adi").GetString());

        // A page size below 1 is taken as 100, one above 1000 as 1000, a page number below 1 as 1.
        page = await _client.GetJsonAsync($"api/DEPOLAR/sync/{a}/2024-06-01/0/0");
        // Page 1 at size 100 holds both rows, so recordNumber is the first row's position,
        // recordCount is the number of rows on the page, and there is one page.
        Assert.Equal((1, 2, 1), (page.GetProperty("recordNumber").GetInt32(), page.GetProperty("recordCount").GetInt32(), page.GetProperty("totalPageCount").GetInt32()));
        page = await _client.GetJsonAsync($"api/DEPOLAR/sync/{a}/2000-01-01/1/5000");
        // From the earlier date all three warehouses count, within the capped page size of 1000.
        Assert.Equal(3, page.GetProperty("recordCount").GetInt32());
    }

    [Fact]
    public async Task Warehouses_are_updated_by_number_and_deleted_by_number_list()
    {
        string a = HttpExtensions.Credentials("DEPOLAR_WRITE");
        await _client.PostOkAsync($"api/DEPOLAR/insert/{a}", new[] { Depo(1, "bir", DateTime.Today), Depo(2, "iki", DateTime.Today), Depo(3, "üç", DateTime.Today) });

        var changed = Depo(2, "iki yeni", DateTime.Today);
        // The update carries a fresh Guid yet still finds row 2, so rows are matched by dep_no and
        // the Guid is overwritten, as the last check confirms.
        Assert.Equal("1 depo kaydı başarıyla güncellendi.", await _client.PostOkAsync($"api/DEPOLAR/update/{a}", new[] { changed }));
        // The delete body is a plain list of warehouse numbers.
        Assert.Equal("2 depo kaydı başarıyla silindi.", await _client.PostOkAsync($"api/DEPOLAR/delete/{a}", new[] { 1, 3 }));

        var all = await _client.GetJsonAsync($"api/DEPOLAR/{a}");
        var only = Assert.Single(all.EnumerateArray());
        Assert.Equal("iki yeni", only.GetProperty("dep_adi").GetString());
        Assert.Equal(changed.dep_Guid, only.GetProperty("dep_Guid").GetGuid());
    }

    [Fact]
    public async Task An_insert_failing_at_a_later_warehouse_saves_none_and_an_undated_one_is_synced()
    {
        string a = HttpExtensions.Credentials("DEPOLAR_BATCH");
        // The unique index, created with direct SQL, makes the second row with dep_no 1 fail.
        await api.ExecuteAsync("DEPOLAR_BATCH", "CREATE UNIQUE INDEX DEPOLAR_NO ON DEPOLAR (dep_no)");
        var response = await _client.PostAsJsonAsync($"api/DEPOLAR/insert/{a}", new[] { Depo(1, "bir", DateTime.Today), Depo(1, "yine bir", DateTime.Today) });
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        // The first row, which had no conflict, is gone too, so one failing row undoes the whole
        // insert.
        Assert.Empty((await _client.GetJsonAsync($"api/DEPOLAR/{a}")).EnumerateArray());

        var undated = Depo(2, "tarihsiz", default);
        (undated.dep_create_date, undated.dep_lastup_date) = (null, null);
        await _client.PostOkAsync($"api/DEPOLAR/insert/{a}", new[] { undated });
        var page = await _client.GetJsonAsync($"api/DEPOLAR/sync/{a}/{DateTime.Today.AddDays(-1):yyyy-MM-dd}/1/10");
        Assert.Equal("tarihsiz", Assert.Single(page.GetProperty("data").EnumerateArray()).GetProperty("dep_adi").GetString());
    }

    [Fact]
    public async Task A_tracking_query_keeps_warehouses_dispatches_and_counts_that_share_a_code_apart()
    {
        string a = HttpExtensions.Credentials("TRACKED");
        var (one, two) = (Depo(1, "bir", DateTime.Today), Depo(2, "iki", DateTime.Today));
        // Warehouses, dispatches and counts each get two rows that share a code: the group code,
        // account code C1 and stock code STK.
        two.dep_grup_kodu = one.dep_grup_kodu;
        await _client.PostOkAsync($"api/DEPOLAR/insert/{a}", new[] { one, two });
        await _client.PostOkAsync($"api/TRANSFER_IRSALIYELERI/insert/{a}", new[] { new TRANSFER_IRSALIYELERI { transirs_talepcarikodu = "C1" }, new TRANSFER_IRSALIYELERI { transirs_talepcarikodu = "C1" } });
        // Dapper runs the statement once for each element of the parameter array, giving two count
        // rows.
        await api.ExecuteAsync("TRACKED", "INSERT INTO SAYIM_SONUCLARI (sym_Guid, sym_Stokkodu) VALUES (@g, 'STK')", new[] { new { g = Guid.NewGuid() }, new { g = Guid.NewGuid() } });

        // This is a tracking context on the same database. If a shared code served as an entity
        // key, identity resolution would return one instance twice and each Distinct count would
        // be 1.
        await using var ctx = new MikroDesktopContext(new DbContextOptionsBuilder<MikroDesktopContext>().UseSqlServer(api.ConnectionString("TRACKED")).Options);
        Assert.Equal(2, (await ctx.DEPOLAR.ToListAsync()).Distinct().Count());
        Assert.Equal(2, (await ctx.TRANSFER_IRSALIYELERI.ToListAsync()).Distinct().Count());
        Assert.Equal(2, (await ctx.SAYIM_SONUCLARI.ToListAsync()).Distinct().Count());
    }

    [Fact]
    public async Task A_database_error_reaches_the_routes_500_message()
    {
        string a = HttpExtensions.Credentials("DEPOLAR_BROKEN");
        // Dropping the table makes every later statement on it fail.
        await api.ExecuteAsync("DEPOLAR_BROKEN", "DROP TABLE DEPOLAR");

        var response = await _client.GetAsync($"api/DEPOLAR/sync/{a}/2024-01-01/1/10");
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        // The response body carries the database's own error text.
        Assert.Contains("no such table: DEPOLAR", await response.Content.ReadAsStringAsync());

        response = await _client.PostAsJsonAsync($"api/DEPOLAR/insert/{a}", new[] { Depo(1, "bir", DateTime.Today) });
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        // Insert errors are reported with a prefix that names Dapper.
        Assert.StartsWith("Dapper ile kayıt başarısız:", await response.Content.ReadAsStringAsync());
    }
}
