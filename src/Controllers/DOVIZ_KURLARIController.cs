using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using GarmeLor.Services;
using GarmeLor.Data;
using GarmeLor.Models;

namespace GarmeLor.Controllers {
  [ApiController]
  [Route("api/[controller]")]
  public class DOVIZ_KURLARIController : ControllerBase {
    private readonly IAuthenticationService _auth;
    private readonly IConnectionStringProvider _connProv;
    public DOVIZ_KURLARIController(
        IAuthenticationService auth,
        IConnectionStringProvider connProv) {
      _auth = auth;
      _connProv = connProv;
    }

    /// <summary>
    /// Returns currency rate rows changed after lastUpdateDate, keeping one row per dov_tarih and
    /// dov_no pair, split into pages.
    /// </summary>
    [HttpGet("sync/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}/{lastUpdateDate}/{pageNumber}/{pageSize}")]
    public async Task<IActionResult> GetSyncDataByLastUpdateDate(string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre, DateTime lastUpdateDate, int pageNumber = 1, int pageSize = 100) {
      // 1) Authenticate
      var isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
      if (!isAuth) return Unauthorized("Yetkilendirme başarısız.");

      // 2) Paging parametreleri doğrulaması
      if (pageNumber < 1) pageNumber = 1;
      // With the pageNumber clamp above, this keeps the Skip offset (pageNumber - 1) * pageSize at
      // zero or more; a pageSize of 0 becomes 1 and 5000 becomes 1000.
      if (pageSize < 1) pageSize = 1;
      if (pageSize > 1000) pageSize = 1000;

      try {
        // 3) Filtreleme
        var masterConnectionString = _connProv.GetMasterConnectionString();
        var optionsBuilder = new DbContextOptionsBuilder<MikroDesktopContext>();
        optionsBuilder.UseSqlServer(masterConnectionString);

        // The context is built for each request from the master connection string and disposed
        // when the method returns.
        await using var ctx = new MikroDesktopContext(optionsBuilder.Options);

        // The comparison is strictly greater than, so rows stamped exactly at lastUpdateDate are
        // not returned again.
        var query = ctx.DOVIZ_KURLARI.AsNoTracking().Where(d => d.dov_lastup_date > lastUpdateDate);

        // The whole filtered set is loaded into memory, so the grouping, counting and paging below
        // run in LINQ to Objects, not in SQL.
        var allData = await query.ToListAsync();

        var uniqueData = allData
            .GroupBy(d => new { d.dov_tarih, d.dov_no }) //Veritabanından gelen veriyi tarih ve dovizno dolduyruluna göre gruplandırıyorum. MobSalesManager panelinden aynı veri girilemediği için bu şekilde yapmak sorun olmaz.
            .Select(g => g.OrderByDescending(x => x.dov_lastup_date).First()) //Grupladığım her verinin içerisindeki dov_lastup_date alanı en yeni olanı alıyorum 
            .ToList();

        // TotalRecords counts rows after deduplication, so it can be smaller than the number of
        // rows read from the table.
        var totalRecords = uniqueData.Count;
        // Ordering by update time, then date, then number gives a fixed order, so pages neither
        // overlap nor skip rows while the data stays unchanged.
        var pagedData = uniqueData
          .OrderBy(d => d.dov_lastup_date)
          .ThenBy(d => d.dov_tarih)
          .ThenBy(d => d.dov_no)
          .Skip((pageNumber - 1) * pageSize)
          .Take(pageSize)
          .ToList();

        // PageSize reports the rows actually returned: 250 records with pageSize 100 on page 3
        // give PageSize 50, and TotalPages is 3 because it uses the requested size.
        return Ok(new {
          Data = pagedData,
          PageNumber = pageNumber,
          PageSize = pagedData.Count,
          TotalRecords = totalRecords,
          TotalPages = (int)Math.Ceiling(totalRecords / (double)pageSize)
        });
      }
      catch (Exception ex) {
        // Any failure after authentication, such as a connection error, becomes a 500 response
        // that carries the exception message.
        return StatusCode(500, $"Sunucuda bir hata oluştu: {ex.Message}");
      }
    }

    /// <summary>
    /// Returns every row, with no filter, deduplication or paging, and with change tracking left
    /// on.
    /// </summary>
    [HttpGet("{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
    public async Task<IActionResult> GetAll(
        string dbKod,
        int terminalId,
        string lisansNo,
        string kullaniciAdi,
        string sifre) {
      try {
        var isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
        if (!isAuth) return Unauthorized();

        var masterConnectionString = _connProv.GetMasterConnectionString();
        var optionsBuilder = new DbContextOptionsBuilder<MikroDesktopContext>();
        optionsBuilder.UseSqlServer(masterConnectionString);

        await using var ctx = new MikroDesktopContext(optionsBuilder.Options);
        var kurlar = await ctx.DOVIZ_KURLARI.ToListAsync();
        return Ok(kurlar);
      }
      catch (Exception ex) {
        return StatusCode(500, $"Internal server error: {ex.Message}");
      }
    }
  }
}
