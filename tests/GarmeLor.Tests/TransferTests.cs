/*
 * Covers the transfer dispatch and transfer order routes through the shared fixture. Both take
 * arrays on insert and report counts in their messages, and update matches rows by guid. Dispatch
 * sync pages hold rows under items and report totalCount, while order pages use data, totalItems
 * and totalPages.
 */
using GarmeLor.Models;

namespace GarmeLor.Tests;

[Collection("api")]
public class TransferTests(ApiFixture api)
{
    readonly HttpClient _client = api.Client();

    [Fact]
    public async Task Dispatch_lines_get_their_own_guids_sync_and_update_one_by_guid()
    {
        string a = HttpExtensions.Credentials("TRANSFER_IRS");
        var given = new TRANSFER_IRSALIYELERI { transirs_Guid = Guid.NewGuid(), transirs_evrakno_seri = "T", transirs_evrakno_sira = 1, transirs_miktar = 5, transirs_lastup_date = new DateTime(2025, 1, 1) };
        // No guid is set here, so insert has to create one.
        var unset = new TRANSFER_IRSALIYELERI { transirs_evrakno_seri = "T", transirs_evrakno_sira = 2, transirs_miktar = 7, transirs_lastup_date = new DateTime(2025, 1, 2) };
        Assert.Equal("2 kaydet başarıyla eklendi.", await _client.PostOkAsync($"api/TRANSFER_IRSALIYELERI/insert/{a}", new[] { given, unset }));

        var page = await _client.GetJsonAsync($"api/TRANSFER_IRSALIYELERI/sync/{a}/2024-01-01/1/10");
        var items = page.GetProperty("items");
        Assert.Equal(2, page.GetProperty("totalCount").GetInt32());
        // Items come back in ascending last-update order: given (1 January) before unset (2
        // January).
        var generated = items[1].GetProperty("transirs_Guid").GetGuid();
        Assert.Equal(given.transirs_Guid, items[0].GetProperty("transirs_Guid").GetGuid());
        Assert.NotEqual(Guid.Empty, generated);

        given.transirs_miktar = 9;
        given.transirs_lastup_date = new DateTime(2025, 3, 1);
        Assert.Equal("1 kaydet başarıyla güncellendi.", await _client.PostOkAsync($"api/TRANSFER_IRSALIYELERI/update/{a}", new[] { given }));

        items = (await _client.GetJsonAsync($"api/TRANSFER_IRSALIYELERI/sync/{a}/2024-01-01/1/10")).GetProperty("items");
        // The new last-update date of 1 March moves given behind unset, which keeps its generated
        // guid and quantity 7.
        Assert.Equal((7.0, generated), (items[0].GetProperty("transirs_miktar").GetDouble(), items[0].GetProperty("transirs_Guid").GetGuid()));
        Assert.Equal(9.0, items[1].GetProperty("transirs_miktar").GetDouble());
    }

    [Fact]
    public async Task Transfer_orders_are_inserted_synced_updated_and_deleted()
    {
        string a = HttpExtensions.Credentials("TRANSFER_SIP");
        // Each order gets a new guid and the same date for creation and last update.
        TRANSFER_SIPARISLERI Order(int sira, DateTime created) => new() { transsip_Guid = Guid.NewGuid(), transsip_evrakno_seri = "S", transsip_evrakno_sira = sira, transsip_create_date = created, transsip_lastup_date = created };
        var (one, two) = (Order(1, new DateTime(2025, 1, 1)), Order(2, new DateTime(2025, 1, 2)));
        Assert.Equal("2 transfer siparişi kaydı başarıyla eklendi.", await _client.PostOkAsync($"api/TRANSFER_SIPARISLERI/insert/{a}", new[] { one, two }));

        two.transsip_talepcarikodu = "C-2";
        two.transsip_lastup_date = new DateTime(2025, 2, 1);
        Assert.Equal("1 transfer siparişi kaydı başarıyla güncellendi.", await _client.PostOkAsync($"api/TRANSFER_SIPARISLERI/update/{a}", new[] { two }));

        // With page size 1, two orders make 2 pages, and page 1 holds one, last changed before
        // two.
        var page = await _client.GetJsonAsync($"api/TRANSFER_SIPARISLERI/sync/{a}/2024-01-01/1/1");
        Assert.Equal((2, 2), (page.GetProperty("totalItems").GetInt32(), page.GetProperty("totalPages").GetInt32()));
        Assert.Equal(one.transsip_Guid, page.GetProperty("data")[0].GetProperty("transsip_Guid").GetGuid());

        Assert.Equal("1 transfer siparişi kaydı başarıyla silindi.", await _client.PostOkAsync($"api/TRANSFER_SIPARISLERI/delete/{a}", new[] { one.transsip_Guid }));
        var rest = (await _client.GetJsonAsync($"api/TRANSFER_SIPARISLERI/sync/{a}/2024-01-01/1/10")).GetProperty("data");
        // Only two is left, with the C-2 value its update set.
        Assert.Equal("C-2", Assert.Single(rest.EnumerateArray()).GetProperty("transsip_talepcarikodu").GetString());
    }
}
