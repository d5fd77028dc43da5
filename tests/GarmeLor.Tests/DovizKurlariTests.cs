/*
 * Checks that exchange rates are read from the master database whatever company code the route
 * names, and that the rates sync keeps only the latest row for each currency and date.
 */
namespace GarmeLor.Tests;

[Collection("api")]
public class DovizKurlariTests(ApiFixture api)
{
    readonly HttpClient _client = api.Client();

    [Fact]
    public async Task Rates_are_read_from_the_master_database_and_synced_latest_per_date_and_currency()
    {
        // Rows are written straight into MASTER with SQL; currency 1 has two rows for the same
        // day, at 9:00 and 17:00.
        const string insert = "INSERT INTO DOVIZ_KURLARI (dov_Guid, dov_create_date, dov_lastup_date, dov_no, dov_tarih, dov_fiyat1) VALUES (@g, @d, @d, @no, @tarih, @fiyat)";
        var day = new DateTime(2025, 6, 1);
        await api.ExecuteAsync("MASTER", insert, new[]
        {
            new { g = Guid.NewGuid(), d = new DateTime(2025, 6, 1, 9, 0, 0), no = (byte)1, tarih = day, fiyat = 32.1 },
            new { g = Guid.NewGuid(), d = new DateTime(2025, 6, 1, 17, 0, 0), no = (byte)1, tarih = day, fiyat = 32.5 },
            new { g = Guid.NewGuid(), d = new DateTime(2025, 6, 1, 10, 0, 0), no = (byte)2, tarih = day, fiyat = 35.0 },
            new { g = Guid.NewGuid(), d = new DateTime(2020, 1, 1), no = (byte)1, tarih = new DateTime(2020, 1, 1), fiyat = 6.0 },
        });
        // The company code here is arbitrary, since the rates don't come from a company database.
        string a = HttpExtensions.Credentials("ANY_COMPANY");

        var all = await _client.GetJsonAsync($"api/DOVIZ_KURLARI/{a}");
        Assert.Equal(4, all.GetArrayLength());

        // A page size of 0 gives two pages for two rows, so here it acts as 1, unlike the
        // warehouse sync's 100. The 2020 row falls before the cutoff.
        var page = await _client.GetJsonAsync($"api/DOVIZ_KURLARI/sync/{a}/2025-01-01/1/0");
        Assert.Equal((2, 2), (page.GetProperty("totalRecords").GetInt32(), page.GetProperty("totalPages").GetInt32()));
        var rate = page.GetProperty("data")[0];
        // Currency 2, changed at 10:00, comes first. Currency 1's kept row is the 17:00 one at
        // 32.5, which replaces the 9:00 price of 32.1.
        Assert.Equal((2, 35.0), (rate.GetProperty("dov_no").GetInt32(), rate.GetProperty("dov_fiyat1").GetDouble()));

        page = await _client.GetJsonAsync($"api/DOVIZ_KURLARI/sync/{a}/2025-01-01/2/1");
        rate = page.GetProperty("data")[0];
        Assert.Equal((1, 32.5), (rate.GetProperty("dov_no").GetInt32(), rate.GetProperty("dov_fiyat1").GetDouble()));
    }
}
