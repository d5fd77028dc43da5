/*
 * Runs SqlService against a fixture database; ExecuteSqlAsync throws UnauthorizedAccessException
 * on a wrong password instead of running the SQL, and the other calls pass the same credentials.
 */
namespace GarmeLor.Tests;

[Collection("api")]
public class SqlServiceTests(ApiFixture api)
{
    [Fact]
    public async Task SqlService_runs_sql_for_a_valid_user_and_refuses_a_wrong_password()
    {
        await api.ExecuteAsync("SQLSERVICE", "INSERT INTO MBTKULLANICILAR (KULLANICIADI, SIFRE, AKTIF) VALUES ('mehmet', 'gizli', 1)");
        var service = new SqlService(api.ConnectionString("SQLSERVICE"));

        Assert.True(await service.ValidateUserAsync("mehmet", "gizli"));
        Assert.False(await service.ValidateUserAsync("mehmet", "yanlis"));
        // The refused DELETE ran nothing, as mehmet is still listed below.
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => service.ExecuteSqlAsync("mehmet", "yanlis", "DELETE FROM MBTKULLANICILAR"));

        await service.ExecuteSqlAsync("mehmet", "gizli", "INSERT INTO MBTKULLANICILAR (KULLANICIADI, SIFRE, AKTIF) VALUES ('zeynep', 'x', 0)");
        // The result holds the selected column's values in query order.
        Assert.Equal(["mehmet", "zeynep"], await service.ExecuteSqlWithResultAsync("mehmet", "gizli", "SELECT KULLANICIADI FROM MBTKULLANICILAR ORDER BY KULLANICIADI"));
        // AKTIF reads back as a boolean: 1 for mehmet, 0 for zeynep.
        Assert.True(await service.ExecuteSqlWithBooleanResultAsync("mehmet", "gizli", "SELECT AKTIF FROM MBTKULLANICILAR WHERE KULLANICIADI = 'mehmet'"));
        Assert.False(await service.ExecuteSqlWithBooleanResultAsync("mehmet", "gizli", "SELECT AKTIF FROM MBTKULLANICILAR WHERE KULLANICIADI = 'zeynep'"));
    }
}
