using System.Text.Json;
using GarmeLor.Models;

namespace GarmeLor.Tests;

[Collection("api")]
public class DepolarTests(ApiFixture api)
{
    readonly HttpClient _client = api.Client();
    static readonly string A = HttpExtensions.Credentials("DEPOLAR_TEST");

    static DEPOLAR Depo(int no, string adi, DateTime created) => new()
    {
        dep_no = no, dep_Guid = Guid.NewGuid(), dep_adi = adi, dep_grup_kodu = "G" + no, dep_create_date = created, dep_lastup_date = created,
        dep_tipi = 2, dep_DBCno = 3, dep_iptal = true, dep_gps_enlem = 41.5, dep_Hash = 1L << 40
    };

    [Fact]
    public async Task Warehouses_are_inserted_listed_found_and_searched()
    {
        var merkez = Depo(11, "Merkez Depo", new DateTime(2025, 1, 2, 3, 4, 5));
        var sube = Depo(12, "Şube Depo", new DateTime(2025, 2, 3));
        Assert.Equal("2 depo kaydı başarıyla eklendi.", await _client.PostOkAsync($"api/DEPOLAR/insert/{A}", new[] { merkez, sube }));

        var all = await _client.GetJsonAsync($"api/DEPOLAR/{A}");
        Assert.Equal([11, 12], all.EnumerateArray().Select(d => d.GetProperty("dep_no").GetInt32()));
        var first = all[0].Deserialize<DEPOLAR>(ApiFixture.Json)!;
        Assert.Equal(merkez.dep_Guid, first.dep_Guid);
        Assert.Equal(merkez.dep_create_date, first.dep_create_date);
        Assert.Equal((byte)2, first.dep_tipi);
        Assert.Equal((short)3, first.dep_DBCno);
        Assert.True(first.dep_iptal);
        Assert.Equal(41.5, first.dep_gps_enlem);
        Assert.Equal(1L << 40, first.dep_Hash);

        var found = await _client.GetJsonAsync($"api/DEPOLAR/{A}/{sube.dep_Guid}");
        Assert.Equal("Şube Depo", found.GetProperty("dep_adi").GetString());

        var search = await _client.GetJsonAsync($"api/DEPOLAR/search/{A}?kod=2&adi=şube");
        Assert.Equal([12], search.EnumerateArray().Select(d => d.GetProperty("dep_no").GetInt32()));
    }
}
