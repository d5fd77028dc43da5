/*
 * Covers refusals at login along three paths: a fixture client whose check says no, an
 * AuthenticationService built by hand against the fixture's MASTER database, and the Sayim save
 * route, which reads user and terminal license from its body.
 */
using System.Net;
using System.Net.Http.Json;
using GarmeLor.Services;
using Microsoft.Extensions.Configuration;

namespace GarmeLor.Tests;

/// <summary>The login checks: every route's AuthenticationService and SaveSayim's own two checks.</summary>
[Collection("api")]
public class LoginTests(ApiFixture api)
{
    /// <summary>
    /// Parameterised insert of a user row; the second test passes two parameter objects in one
    /// call.
    /// </summary>
    const string AddUser = "INSERT INTO MBTKULLANICILAR (KULLANICIADI, SIFRE, AKTIF) VALUES (@ad, @sifre, @aktif)";

    [Fact]
    public async Task A_route_answers_401_when_the_check_says_no()
    {
        // Client(false) gives a client whose check says no, so even a plain branch listing answers
        // 401.
        var response = await api.Client(false).GetAsync($"api/SUBELER/{HttpExtensions.Credentials("FIRMA")}");
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task AuthenticationService_refuses_an_unknown_user_and_a_user_on_an_unlicensed_terminal()
    {
        await api.ExecuteAsync("AUTH", AddUser, new[] { new { ad = "ayse", sifre = "gizli", aktif = true }, new { ad = "pasif", sifre = "gizli", aktif = false } });
        // Only MasterConnection is configured, pointing at the fixture's MASTER database.
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { ["ConnectionStrings:MasterConnection"] = api.ConnectionString("MASTER") }).Build();
        var auth = new AuthenticationService(new ConnectionStringProvider(configuration));

        // A wrong password, an inactive user, and a valid active user on terminal license
        // lisans-yok are each refused.
        Assert.False(await auth.ValidateAsync("AUTH", 1, "lisans-yok", "ayse", "yanlis"));
        Assert.False(await auth.ValidateAsync("AUTH", 1, "lisans-yok", "pasif", "gizli"));
        Assert.False(await auth.ValidateAsync("AUTH", 1, "lisans-yok", "ayse", "gizli"));

        // With the valid user written into the credentials segment, the route still answers 401.
        var response = await api.Client(null).GetAsync($"api/DEPOLAR/{HttpExtensions.Credentials("AUTH").Replace("kullanici/sifre", "ayse/gizli")}");
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task SaveSayim_refuses_no_body_an_unknown_user_and_an_unlicensed_terminal()
    {
        var client = api.Client(null);
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsync("api/Sayim/SaveSayim", JsonContent.Create<object?>(null))).StatusCode);

        var sayim = new
        {
            Username = "sayimci", Password = "gizli", TerminalNo = "1", TerminalLisansNumarasi = "lisans-yok", MiroliaTakipNoAna = "", TakipNo = "", AdresKodu = "",
            OkutulanBarkod = "", BarkodTek = "", sym_Guid = Guid.NewGuid().ToString(), sym_tarihi = "2025-06-01", sym_Stokkodu = "STK", sym_StokAdi = "",
            sym_barkod = "", sym_parti_kodu = "", sym_serino = "", sym_depono = 1, sym_evrakno = 1, sym_miktar1 = 3.0
        };
        var response = await client.PostAsJsonAsync("api/Sayim/SaveSayim", sayim);
        // The user does not exist yet, so the user check fails first.
        Assert.Equal((HttpStatusCode.Unauthorized, "Geçersiz kullanıcı adı veya şifre."), (response.StatusCode, await response.Content.ReadAsStringAsync()));

        // Adding the user to the FIRMA database lets the user check pass, so the same body now
        // fails on the license, which shows the order of the two checks.
        await api.ExecuteAsync("FIRMA", AddUser, new { ad = "sayimci", sifre = "gizli", aktif = true });
        response = await client.PostAsJsonAsync("api/Sayim/SaveSayim", sayim);
        Assert.Equal((HttpStatusCode.Unauthorized, "Geçersiz Terminal Lisansı."), (response.StatusCode, await response.Content.ReadAsStringAsync()));
    }
}
