/*
 * Exercises the e-İrsaliye detail routes end to end through the shared api fixture: insert, reads
 * by list, uuid, GIB number and document number, sync, update and delete. Each test passes its own
 * name to HttpExtensions.Credentials and puts the result in every route, and the assertions on
 * whole lists expect that name to start with no rows. Detay builds populated details, and Guids
 * reduces a JSON array to its sorted eir_Guid values so checks ignore row order.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using GarmeLor.Models;

namespace GarmeLor.Tests;

[Collection("api")]
public class EIrsaliyeDetaylariTests(ApiFixture api)
{
    readonly HttpClient _client = api.Client();

    /// <summary>
    /// Every detail shares uuid U-1, GIB number GIB/7 and position 2, so those lookups match all
    /// rows a test inserts; only sira and the two dates vary, and changed sets both the creation
    /// and last-update dates.
    /// </summary>
    static E_IRSALIYE_DETAYLARI Detay(int sira, DateTime changed) => new()
    {
        eir_Guid = Guid.NewGuid(), eir_evrakno_seri = "EIR", eir_evrakno_sira = sira, eir_evrak_tip = 1, eir_uuid = "U-1",
        eir_gib_seri = "GIB", eir_gib_sira = 7, eir_pozisyon = 2, eir_sofor_uid = Guid.NewGuid(),
        eir_create_date = changed, eir_lastup_date = changed
    };

    static Guid[] Guids(JsonElement list) => list.EnumerateArray().Select(e => e.GetProperty("eir_Guid").GetGuid()).Order().ToArray();

    [Fact]
    public async Task Details_of_one_series_are_read_back_as_distinct_rows_by_every_route()
    {
        string a = HttpExtensions.Credentials("EIR_READ");
        var first = Detay(1, new DateTime(2025, 1, 1));
        var second = Detay(2, new DateTime(2025, 1, 2));
        await _client.PostOkAsync($"api/E_IRSALIYE_DETAYLARI/insert/{a}", new[] { first, second });
        var both = new[] { first.eir_Guid, second.eir_Guid }.Order().ToArray();

        Assert.Equal(both, Guids(await _client.GetJsonAsync($"api/E_IRSALIYE_DETAYLARI/{a}")));
        Assert.Equal(both, Guids(await _client.GetJsonAsync($"api/E_IRSALIYE_DETAYLARI/getbyuuid/{a}/U-1?pozisyon=2")));
        Assert.Equal(both, Guids(await _client.GetJsonAsync($"api/E_IRSALIYE_DETAYLARI/getbygib/{a}/7?gibSeri=GIB")));
        // Only second has sira 2 with series EIR and type 1, so one row comes back.
        Assert.Equal([second.eir_Guid], Guids(await _client.GetJsonAsync($"api/E_IRSALIYE_DETAYLARI/getbyevrak/{a}/2?evrakSeri=EIR&evrakTip=1")));
        // No row has type 9, so the lookup answers 404 rather than an empty list.
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"api/E_IRSALIYE_DETAYLARI/getbyevrak/{a}/2?evrakTip=9")).StatusCode);

        var found = await _client.GetJsonAsync($"api/E_IRSALIYE_DETAYLARI/{a}/{first.eir_Guid}");
        Assert.Equal(first.eir_sofor_uid, found.GetProperty("eir_sofor_uid").GetGuid());
        // Detay never sets eir_fileid, yet the stored row reads -1, the value DataSanitizer gives
        // this type.
        Assert.Equal((short)-1, found.GetProperty("eir_fileid").GetInt16());
    }

    [Fact]
    public async Task Sync_returns_the_latest_row_of_each_detail_changed_since_the_date()
    {
        string a = HttpExtensions.Credentials("EIR_SYNC");
        var older = Detay(1, new DateTime(2025, 1, 1));
        var newer = Detay(1, new DateTime(2025, 5, 1));
        // Sharing the guid makes newer a later version of the same detail, and its cargo number
        // shows which version sync returns.
        newer.eir_Guid = older.eir_Guid;
        newer.eir_kargo_no = "son";
        // The third detail changed in 2023, before the sync date, so it is left out.
        await _client.PostOkAsync($"api/E_IRSALIYE_DETAYLARI/insert/{a}", new[] { older, newer, Detay(2, new DateTime(2023, 1, 1)) });

        // Page number and size are sent as 0, yet the response reports 1 for the count, the size
        // and the number.
        var page = await _client.GetJsonAsync($"api/E_IRSALIYE_DETAYLARI/sync/{a}/2024-01-01/0/0");
        Assert.Equal((1, 1, 1), (page.GetProperty("totalCount").GetInt32(), page.GetProperty("pageSize").GetInt32(), page.GetProperty("pageNumber").GetInt32()));
        Assert.Equal("son", page.GetProperty("items")[0].GetProperty("eir_kargo_no").GetString());
    }

    [Fact]
    public async Task Details_are_inserted_in_three_body_forms_updated_and_deleted_by_guid()
    {
        string a = HttpExtensions.Credentials("EIR_WRITE");
        var (one, two, three) = (Detay(1, DateTime.Today), Detay(2, DateTime.Today), Detay(3, DateTime.Today));
        // The body is accepted as an array here, as a single object next, and as an object holding
        // the array under detay after that.
        Assert.Equal("1 e-İrsaliye detayı başarıyla eklendi.", await _client.PostOkAsync($"api/E_IRSALIYE_DETAYLARI/insert/{a}", new[] { one }));
        await _client.PostOkAsync($"api/E_IRSALIYE_DETAYLARI/insert/{a}", two);
        await _client.PostOkAsync($"api/E_IRSALIYE_DETAYLARI/insert/{a}", new { detay = new[] { three } });

        two.eir_kargo_no = "K-2";
        // A last-update date in 2000 is sent, yet the stored one is checked to be recent, so
        // update sets that date itself.
        two.eir_lastup_date = new DateTime(2000, 1, 1);
        Assert.Equal("1 e-İrsaliye detayı başarıyla güncellendi.", await _client.PostOkAsync($"api/E_IRSALIYE_DETAYLARI/update/{a}", two));
        var updated = await _client.GetJsonAsync($"api/E_IRSALIYE_DETAYLARI/{a}/{two.eir_Guid}");
        Assert.Equal("K-2", updated.GetProperty("eir_kargo_no").GetString());
        Assert.True(updated.GetProperty("eir_lastup_date").GetDateTime() > DateTime.Today.AddDays(-1));

        Assert.Equal("2 e-İrsaliye detayı başarıyla silindi.", await _client.PostOkAsync($"api/E_IRSALIYE_DETAYLARI/delete/{a}", new[] { one.eir_Guid, three.eir_Guid }));
        Assert.Equal([two.eir_Guid], Guids(await _client.GetJsonAsync($"api/E_IRSALIYE_DETAYLARI/{a}")));
    }

    [Fact]
    public async Task An_insert_failing_at_a_later_detail_saves_none()
    {
        string a = HttpExtensions.Credentials("EIR_BATCH");
        // A unique index on eir_Guid makes the second copy of the same detail fail after the first
        // was written.
        await api.ExecuteAsync("EIR_BATCH", "CREATE UNIQUE INDEX EIR_GUID ON E_IRSALIYE_DETAYLARI (eir_Guid)");
        var detay = Detay(1, DateTime.Today);
        var response = await _client.PostAsJsonAsync($"api/E_IRSALIYE_DETAYLARI/insert/{a}", new[] { detay, detay });
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        // The empty list shows the first detail was rolled back with the failed one.
        Assert.Empty((await _client.GetJsonAsync($"api/E_IRSALIYE_DETAYLARI/{a}")).EnumerateArray());
    }

    [Fact]
    public async Task Update_refuses_an_empty_guid_and_answers_404_when_no_row_matches()
    {
        string a = HttpExtensions.Credentials("EIR_UPDATE");
        var detay = Detay(1, DateTime.Today);
        detay.eir_Guid = Guid.Empty;
        Assert.Equal(HttpStatusCode.BadRequest, (await _client.PostAsJsonAsync($"api/E_IRSALIYE_DETAYLARI/update/{a}", new[] { detay })).StatusCode);

        detay.eir_Guid = Guid.NewGuid();
        // A fresh guid matches no row, which gives 404 rather than a zero count.
        Assert.Equal(HttpStatusCode.NotFound, (await _client.PostAsJsonAsync($"api/E_IRSALIYE_DETAYLARI/update/{a}", new[] { detay })).StatusCode);
    }
}
