/*
 * Checks two helpers directly, without the HTTP fixture: DataSanitizer.Sanitize, which replaces
 * nulls with per-type defaults and writes a number into fileid properties, and
 * TableNumberHelper.GetTableNumber, which maps a table name to its number.
 */
using GarmeLor.Helpers;
using GarmeLor.Models;

namespace GarmeLor.Tests;

public class HelperTests
{
    /// <summary>
    /// Type whose fileid of 7 is expected to survive Sanitize unchanged.
    /// </summary>
    public class MIROLIA_KAYIT
    {
        public short? kyt_fileid { get; set; }
    }

    /// <summary>
    /// Type whose short, long? and string fileid properties are all expected to become -1, the
    /// string as "-1".
    /// </summary>
    public class KAYIT
    {
        public short kyt_fileid { get; set; }
        public long? kyt2_fileid { get; set; }
        public string? kyt3_fileid { get; set; }
    }

    [Fact]
    public void DataSanitizer_fills_nulls_by_type_and_stamps_the_table_number_into_fileid()
    {
        var sube = DataSanitizer.Sanitize(new SUBELER { Sube_fileid = 5, Sube_adi = "Merkez" });

        // The fileid of 5 that was sent is replaced by 112.
        Assert.Equal((short)112, sube.Sube_fileid);
        Assert.Equal("Merkez", sube.Sube_adi);
        Assert.Equal("", sube.Sube_kodu);
        Assert.Equal((0, (short)0, (byte)0, 0L, 0.0, false), (sube.Sube_no, sube.Sube_DBCno, sube.Sube_ExternalProgramType, sube.Sube_Hash, sube.sube_gps_enlem, sube.sube_future));
        // A DateTime left unset comes back as 1 January 1899.
        Assert.Equal(new DateTime(1899, 1, 1), sube.Sube_create_date);
        Assert.Equal(Guid.Empty, DataSanitizer.Sanitize(new TRANSFER_IRSALIYELERI()).transirs_sip_uid);
        Assert.Equal((short)-1, DataSanitizer.Sanitize(new E_IRSALIYE_DETAYLARI()).eir_fileid);
        Assert.Equal((short)7, DataSanitizer.Sanitize(new MIROLIA_KAYIT { kyt_fileid = 7 }).kyt_fileid);
        var kayit = DataSanitizer.Sanitize(new KAYIT());
        Assert.Equal(((short)-1, (long?)-1, "-1"), (kayit.kyt_fileid, kayit.kyt2_fileid, kayit.kyt3_fileid));
        Assert.Null(DataSanitizer.Sanitize<SUBELER>(null!));
    }

    [Fact]
    public void TableNumberHelper_ignores_case_and_answers_minus_one_for_blank_or_unknown_names()
    {
        Assert.Equal((13, 13, 1046), (TableNumberHelper.GetTableNumber("stoklar"), TableNumberHelper.GetTableNumber("STOKLAR"), TableNumberHelper.GetTableNumber("MYE_DELETEDRECORDS")));
        // A leading space is not trimmed, so " STOKLAR" counts as unknown.
        Assert.Equal((-1, -1, -1, -1), (TableNumberHelper.GetTableNumber(null!), TableNumberHelper.GetTableNumber("  "), TableNumberHelper.GetTableNumber(" STOKLAR"), TableNumberHelper.GetTableNumber("YOK_BOYLE")));
    }
}
