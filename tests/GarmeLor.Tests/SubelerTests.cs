/*
 * Drives the branch routes through the shared fixture: insert, list, find by guid, search, sync
 * and update. The JSON properties read have a lower-case first letter, such as sube_Guid for
 * Sube_Guid, and sync pages hold their rows under data. Rows sharing a guid count as one branch in
 * sync, but update changes every one of them.
 */
using GarmeLor.Models;

namespace GarmeLor.Tests;

[Collection("api")]
public class SubelerTests(ApiFixture api)
{
    readonly HttpClient _client = api.Client();

    /// <summary>
    /// The single date given is used for both creation and last update; guid stays Guid.Empty when
    /// omitted.
    /// </summary>
    static SUBELER Sube(string kodu, string adi, DateTime changed, Guid guid = default) => new()
    {
        Sube_Guid = guid, Sube_kodu = kodu, Sube_adi = adi, Sube_no = 1, Sube_create_date = changed, Sube_lastup_date = changed, sube_gps_enlem = 39.9
    };

    [Fact]
    public async Task Branches_are_inserted_with_new_guids_listed_found_by_guid_text_and_searched()
    {
        string a = HttpExtensions.Credentials("SUBE_READ");
        // Both branches are sent with Guid.Empty, and the listing shows each got a distinct
        // non-empty guid.
        Assert.Equal("2 şube başarıyla eklendi.", await _client.PostOkAsync($"api/SUBELER/insert/{a}", new[] { Sube("S1", "Merkez", DateTime.Today), Sube("S2", "İzmir Şubesi", DateTime.Today) }));

        var all = await _client.GetJsonAsync($"api/SUBELER/{a}");
        Assert.Equal(2, all.GetArrayLength());
        var guid = all[1].GetProperty("sube_Guid").GetGuid();
        Assert.NotEqual(Guid.Empty, guid);
        Assert.NotEqual(all[0].GetProperty("sube_Guid").GetGuid(), guid);

        var found = await _client.GetJsonAsync($"api/SUBELER/{a}/{guid}");
        Assert.Equal("S2", found.GetProperty("sube_kodu").GetString());
        Assert.Equal(39.9, found.GetProperty("sube_gps_enlem").GetDouble());

        // Both codes start with S, but only İzmir Şubesi contains şube, and matching it with a
        // lower-case ş shows the name search ignores case.
        var search = await _client.GetJsonAsync($"api/SUBELER/search/{a}?kod=S&adi=şube");
        Assert.Equal("S2", Assert.Single(search.EnumerateArray()).GetProperty("sube_kodu").GetString());
    }

    [Fact]
    public async Task Undated_branches_are_listed_apart_and_synced_and_an_update_keeps_unsent_creation_data()
    {
        string a = HttpExtensions.Credentials("SUBE_UNDATED");
        // No dates are set; the creation date later reads back as 1 January 1899.
        var first = new SUBELER { Sube_Guid = Guid.NewGuid(), Sube_adi = "bir", Sube_create_user = 5 };
        await _client.PostOkAsync($"api/SUBELER/insert/{a}", new[] { first, new SUBELER { Sube_Guid = Guid.NewGuid(), Sube_adi = "iki" } });
        Assert.Equal(["bir", "iki"], (await _client.GetJsonAsync($"api/SUBELER/{a}")).EnumerateArray().Select(s => s.GetProperty("sube_adi").GetString()).Order());
        string since = $"api/SUBELER/sync/{a}/{DateTime.Today.AddDays(-1):yyyy-MM-dd}/1/10";
        // Both undated branches still count as changed since yesterday.
        Assert.Equal(2, (await _client.GetJsonAsync(since)).GetProperty("totalCount").GetInt32());

        // The update sends only guid and name, and creation user 5 and the 1899 creation date are
        // kept.
        await _client.PostOkAsync($"api/SUBELER/update/{a}", new[] { new SUBELER { Sube_Guid = first.Sube_Guid, Sube_adi = "bir yeni" } });
        var found = await _client.GetJsonAsync($"api/SUBELER/{a}/{first.Sube_Guid}");
        Assert.Equal((5, new DateTime(1899, 1, 1)), (found.GetProperty("sube_create_user").GetInt32(), found.GetProperty("sube_create_date").GetDateTime()));
        Assert.Contains("bir yeni", (await _client.GetJsonAsync(since)).GetProperty("data").EnumerateArray().Select(s => s.GetProperty("sube_adi").GetString()));
    }

    [Fact]
    public async Task Sync_returns_the_latest_row_of_each_branch_and_update_matches_by_guid()
    {
        string a = HttpExtensions.Credentials("SUBE_SYNC");
        var guid = Guid.NewGuid();
        // The first two share a guid with different dates; the third changed in 2020, before the
        // sync date.
        await _client.PostOkAsync($"api/SUBELER/insert/{a}", new[]
        {
            Sube("S1", "eski", new DateTime(2025, 1, 1), guid), Sube("S1B", "yeni", new DateTime(2025, 2, 1), guid), Sube("S2", "önce", new DateTime(2020, 1, 1))
        });

        var page = await _client.GetJsonAsync($"api/SUBELER/sync/{a}/2024-01-01/1/10");
        // The two versions of guid count once, and the later one, yeni, is returned.
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        Assert.Equal("yeni", page.GetProperty("data")[0].GetProperty("sube_adi").GetString());

        var changed = Sube("S2", "sonra", new DateTime(2025, 3, 1), Guid.NewGuid());
        // A guid matching no row updates nothing even though code S2 exists, so update matches by
        // guid only.
        Assert.Equal("0 şube başarıyla güncellendi.", await _client.PostOkAsync($"api/SUBELER/update/{a}", new[] { changed }));
        changed.Sube_Guid = guid;
        // Both rows sharing guid are updated, hence the count of 2.
        Assert.Equal("2 şube başarıyla güncellendi.", await _client.PostOkAsync($"api/SUBELER/update/{a}", new[] { changed }));

        page = await _client.GetJsonAsync($"api/SUBELER/sync/{a}/2024-01-01/1/10");
        Assert.Equal("sonra", page.GetProperty("data")[0].GetProperty("sube_adi").GetString());
    }
}
