/*
 * Describes a set of model types to Entity Framework Core and maps each one onto a database table
 * of the same name. Callers get an instance built from options supplied from outside, then query
 * and save through the DbSet properties. The model assembled in OnModelCreating decides how each
 * row is identified and tracked. Three key patterns recur: a code column as key plus a unique
 * index on a Guid column, a Guid column as key, and an ID column for the MBT-prefixed and ZZZ
 * types. No relationships between tables are configured here.
 */
using Microsoft.EntityFrameworkCore;
using GarmeLor.Models;

namespace GarmeLor.Data
{
    /// <summary>
    /// The context adds no fields of its own, so all its state is the change tracker and connection
    /// handling inherited from DbContext. As with any DbContext, one instance should serve one unit
    /// of work and must not be used from several threads at once.
    /// </summary>
    public class MikroDesktopContext : DbContext
    {
        /// <summary>
        /// With no OnConfiguring override, the database provider and connection string have to
        /// arrive in these options. The generic options type lets a dependency-injection container
        /// register this context next to other contexts without mixing their settings.
        /// </summary>
        public MikroDesktopContext(DbContextOptions<MikroDesktopContext> options) : base(options)
        {
        }

        /// <summary>
        /// Each DbSet property has the same name as its entity type and table. By convention Entity
        /// Framework takes a table name from the DbSet property name. The ToTable calls below fix
        /// the name anyway, so renaming a property here does not move its table.
        /// </summary>
        public DbSet<BARKOD_TANIMLARI> BARKOD_TANIMLARI { get; set; }
        public DbSet<BEDEN_HAREKETLERI> BEDEN_HAREKETLERI { get; set; }
        public DbSet<CARI_HESAPLAR> CARI_HESAPLAR { get; set; }
        public DbSet<CARI_HESAP_ADRESLERI> CARI_HESAP_ADRESLERI { get; set; }
        public DbSet<CARI_PERSONEL_TANIMLARI> CARI_PERSONEL_TANIMLARI { get; set; }
        public DbSet<CIHAZ_HAREKETLERI> CIHAZ_HAREKETLERI { get; set; }
        public DbSet<DEMIRBASLAR> DEMIRBASLAR { get; set; }
        public DbSet<DEPOLAR> DEPOLAR { get; set; }
        public DbSet<DEPOLAR_ARASI_SIPARISLER> DEPOLAR_ARASI_SIPARISLER { get; set; }
        public DbSet<E_IRSALIYE_DETAYLARI> E_IRSALIYE_DETAYLARI { get; set; }
        public DbSet<EVRAK_ACIKLAMALARI> EVRAK_ACIKLAMALARI { get; set; }
        public DbSet<IHRACAT_DOSYALARI> IHRACAT_DOSYALARI { get; set; }
        public DbSet<ISEMIRLERI> ISEMIRLERI { get; set; }
        public DbSet<ISEMRI_MALZEME_DURUMLARI> ISEMRI_MALZEME_DURUMLARI { get; set; }
        public DbSet<IS_MERKEZLERI> IS_MERKEZLERI { get; set; }
        public DbSet<ITHALAT_DOSYALARI> ITHALAT_DOSYALARI { get; set; }
        public DbSet<KARGO_TANIMLARI> KARGO_TANIMLARI { get; set; }
        public DbSet<KASALAR> KASALAR { get; set; }
        public DbSet<KONSINYE_HAREKETLERI> KONSINYE_HAREKETLERI { get; set; }
        /// <summary>
        /// KUR_ISIMLERI and DOVIZ_KURLARI have no modelBuilder.Entity block below, unlike the other
        /// sets. Their table names come from these property names, and their keys come from
        /// attributes on the model classes or from the Id or type-name-plus-Id naming convention.
        /// If neither gives a key, building the model throws.
        /// </summary>
        public DbSet<KUR_ISIMLERI> KUR_ISIMLERI { get; set; }
        public DbSet<DOVIZ_KURLARI> DOVIZ_KURLARI { get; set; }
        public DbSet<KONSINYE_HAREKETLERI_OZET> KONSINYE_HAREKETLERI_OZET { get; set; }
        public DbSet<MBTMIKROAPITANIMLARI> MBTMIKROAPITANIMLARI { get; set; }
        public DbSet<MBTADRESKODLARI> MBTADRESKODLARI { get; set; }
        public DbSet<MBTADRESYERLESIM> MBTADRESYERLESIM { get; set; }
        public DbSet<MBTALTBOLGEKODLARI> MBTALTBOLGEKODLARI { get; set; }
        public DbSet<MBTBOLGEKODLARI> MBTBOLGEKODLARI { get; set; }
        public DbSet<MBTDEPOKISITLAMA> MBTDEPOKISITLAMA { get; set; }
        public DbSet<MBTETIKETLER> MBTETIKETLER { get; set; }
        public DbSet<MBTETIKETLERDETAY> MBTETIKETLERDETAY { get; set; }
        public DbSet<MBTEVRAKSABLONLAR> MBTEVRAKSABLONLAR { get; set; }
        public DbSet<MBTKULLANICILAR> MBTKULLANICILAR { get; set; }
        public DbSet<MBTMESAJLASMA> MBTMESAJLASMA { get; set; }
        public DbSet<MBTNAKLIYEKONTROL> MBTNAKLIYEKONTROL { get; set; }
        public DbSet<MBTOKUTULANSERILER> MBTOKUTULANSERILER { get; set; }
        public DbSet<MBTPALETTANIMLAMA> MBTPALETTANIMLAMA { get; set; }
        public DbSet<MBTPARAMETRELER> MBTPARAMETRELER { get; set; }
        public DbSet<MBTPARTILOTKISITLAMA> MBTPARTILOTKISITLAMA { get; set; }
        public DbSet<MBTRAMPAKODLARI> MBTRAMPAKODLARI { get; set; }
        public DbSet<MBTSABLONLAR> MBTSABLONLAR { get; set; }
        public DbSet<MBTSAYIMFISNO> MBTSAYIMFISNO { get; set; }
        public DbSet<MBTSAYIMLAR> MBTSAYIMLAR { get; set; }
        public DbSet<MBTSEVKIYATETIKETLERI> MBTSEVKIYATETIKETLERI { get; set; }
        public DbSet<MBTSISTEMPARAMETRELERI> MBTSISTEMPARAMETRELERI { get; set; }
        public DbSet<MBTSTOKBOLGELERI> MBTSTOKBOLGELERI { get; set; }
        public DbSet<MBTSTOKREZERVASYON> MBTSTOKREZERVASYON { get; set; }
        public DbSet<MBTTERMINALLER> MBTTERMINALLER { get; set; }
        public DbSet<MBTURETIM> MBTURETIM { get; set; }
        public DbSet<MBTURETIM_DETAY> MBTURETIM_DETAY { get; set; }
        public DbSet<MBTYAZICITANIMLARI> MBTYAZICITANIMLARI { get; set; }
        public DbSet<MBTYETKILER> MBTYETKILER { get; set; }
        public DbSet<PARTILOT> PARTILOT { get; set; }
        public DbSet<PERSONELLER> PERSONELLER { get; set; }
        public DbSet<PROFORMA_SIPARISLER> PROFORMA_SIPARISLER { get; set; }
        public DbSet<PROJELER> PROJELER { get; set; }
        public DbSet<RAF_ADRESLERI> RAF_ADRESLERI { get; set; }
        public DbSet<SATINALMA_SARTLARI> SATINALMA_SARTLARI { get; set; }
        public DbSet<SATINALMA_TALEPLERI> SATINALMA_TALEPLERI { get; set; }
        public DbSet<SATIS_SARTLARI> SATIS_SARTLARI { get; set; }
        public DbSet<SAYIM_SONUCLARI> SAYIM_SONUCLARI { get; set; }
        public DbSet<SIPARISLER> SIPARISLER { get; set; }
        public DbSet<SIPARISLER_OZET> SIPARISLER_OZET { get; set; }
        public DbSet<SORUMLULUK_MERKEZLERI> SORUMLULUK_MERKEZLERI { get; set; }
        public DbSet<STOKLAR> STOKLAR { get; set; }
        public DbSet<STOK_ALTERNATIFLERI> STOK_ALTERNATIFLERI { get; set; }
        public DbSet<STOK_BEDEN_TANIMLARI> STOK_BEDEN_TANIMLARI { get; set; }
        public DbSet<STOK_DEPO_DETAYLARI> STOK_DEPO_DETAYLARI { get; set; }
        public DbSet<STOK_HAREKETLERI> STOK_HAREKETLERI { get; set; }
        public DbSet<STOK_HAREKETLERI_EK> STOK_HAREKETLERI_EK { get; set; }
        public DbSet<STOK_HAREKETLERI_OZET> STOK_HAREKETLERI_OZET { get; set; }
        public DbSet<STOK_KATEGORILERI> STOK_KATEGORILERI { get; set; }
        public DbSet<STOK_MARKALARI> STOK_MARKALARI { get; set; }
        public DbSet<STOK_MODEL_TANIMLARI> STOK_MODEL_TANIMLARI { get; set; }
        public DbSet<STOK_PAKET_TANIMLARI> STOK_PAKET_TANIMLARI { get; set; }
        public DbSet<STOK_RENK_TANIMLARI> STOK_RENK_TANIMLARI { get; set; }
        public DbSet<STOK_REYONLARI> STOK_REYONLARI { get; set; }
        public DbSet<STOK_SATIS_FIYAT_LISTELERI> STOK_SATIS_FIYAT_LISTELERI { get; set; }
        public DbSet<STOK_SATIS_FIYAT_LISTE_TANIMLARI> STOK_SATIS_FIYAT_LISTE_TANIMLARI { get; set; }
        public DbSet<STOK_SEKTORLERI> STOK_SEKTORLERI { get; set; }
        public DbSet<STOK_SERINO_TANIMLARI> STOK_SERINO_TANIMLARI { get; set; }
        public DbSet<STOK_URETICILERI> STOK_URETICILERI { get; set; }
        public DbSet<SUBELER> SUBELER { get; set; }
        public DbSet<TEMEL_URUN_RECETELERI> TEMEL_URUN_RECETELERI { get; set; }
        public DbSet<TESLIM_TURLERI> TESLIM_TURLERI { get; set; }
        public DbSet<TRANSFER_IRSALIYELERI> TRANSFER_IRSALIYELERI { get; set; }
        public DbSet<TRANSFER_SIPARISLERI> TRANSFER_SIPARISLERI { get; set; }
        public DbSet<URETIM_MALZEME_PLANLAMA> URETIM_MALZEME_PLANLAMA { get; set; }
        public DbSet<URETIM_TALEPLERI> URETIM_TALEPLERI { get; set; }
        public DbSet<URUNLER> URUNLER { get; set; }
        public DbSet<URUN_RECETELERI> URUN_RECETELERI { get; set; }
        public DbSet<VERILEN_TEKLIFLER> VERILEN_TEKLIFLER { get; set; }
        public DbSet<VERI_TABANLARI> VERI_TABANLARI { get; set; }
        public DbSet<YUKLEME_KABUL> YUKLEME_KABUL { get; set; }
        public DbSet<YUKLEME_KABUL_DETAY> YUKLEME_KABUL_DETAY { get; set; }
        public DbSet<ZIYARET_HAREKETLERI> ZIYARET_HAREKETLERI { get; set; }
        public DbSet<ZZZ_MBTETIKETLERIMIZ> ZZZ_MBTETIKETLERIMIZ { get; set; }

        /// <summary>
        /// Entity Framework runs this once, when the model for this context type is first needed,
        /// and caches the result for later instances. A change here therefore only takes effect in
        /// a new process. Each Entity&lt;T&gt; block stands on its own, so their order does not
        /// matter. A second block for the same type would add to the first rather than replace it.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // This block shows the code-key pattern. bar_kodu is the primary key, so Find on this
            // set takes a barcode string. A tracked entity's key value cannot be modified:
            // changing bar_kodu on a loaded row makes Entity Framework throw instead of issuing an
            // UPDATE. Renaming a barcode therefore means a delete and an insert.
            modelBuilder.Entity<BARKOD_TANIMLARI>(entity =>
            {
                // The explicit name equals the DbSet property name, so it matches what convention
                // would give. Keeping it means the mapping survives if the DbSet property is
                // renamed or removed.
                entity.ToTable("BARKOD_TANIMLARI");
                // The change tracker compares string keys ordinally. For example, "A1" and "a1"
                // loaded in one context become two separate tracked entities, whatever the
                // database thinks of them.
                entity.HasKey(e => e.bar_kodu);
                // A unique index is not an alternate key. Entity Framework does not check bar_Guid
                // uniqueness in memory and cannot use it as the target of a foreign key. Where the
                // database has the index, a duplicate Guid fails at SaveChanges as a
                // DbUpdateException. When migrations create it, the index name comes from
                // convention as IX_ plus table plus column.
                entity.HasIndex(e => e.bar_Guid).IsUnique();
            });

            // The Guid column is the key with no extra index, so the primary key alone keeps
            // BdnHar_Guid unique. Find on this set takes that Guid.
            modelBuilder.Entity<BEDEN_HAREKETLERI>(entity =>
            {
                entity.ToTable("BEDEN_HAREKETLERI");
                entity.HasKey(e => e.BdnHar_Guid);
            });

            // Keyed by cari_kod, so Find("X") first checks tracked entities and then queries on
            // cari_kod. A lookup by cari_Guid needs an ordinary query such as FirstOrDefault,
            // since Find only uses the primary key.
            modelBuilder.Entity<CARI_HESAPLAR>(entity =>
            {
                entity.ToTable("CARI_HESAPLAR");
                entity.HasKey(e => e.cari_kod);
                entity.HasIndex(e => e.cari_Guid).IsUnique();
            });

            // This block shows the Guid-key pattern. The primary key and the unique index both sit
            // on adr_Guid, so that column identifies a row both to the change tracker and to the
            // schema. Find on this set takes the Guid, not an account code.
            modelBuilder.Entity<CARI_HESAP_ADRESLERI>(entity =>
            {
                entity.ToTable("CARI_HESAP_ADRESLERI");
                entity.HasKey(e => e.adr_Guid);
                entity.HasIndex(e => e.adr_Guid).IsUnique();
            });

            // The personnel code cari_per_kod is the key, and cari_per_Guid gets a unique index,
            // the same shape as CARI_HESAPLAR.
            modelBuilder.Entity<CARI_PERSONEL_TANIMLARI>(entity =>
            {
                entity.ToTable("CARI_PERSONEL_TANIMLARI");
                entity.HasKey(e => e.cari_per_kod);
                entity.HasIndex(e => e.cari_per_Guid).IsUnique();
            });

            // The property names use ChHar_ casing as declared on the model, and HasKey refers to
            // them by lambda, so a rename in the model class changes these lines at compile time.
            modelBuilder.Entity<CIHAZ_HAREKETLERI>(entity =>
            {
                entity.ToTable("CIHAZ_HAREKETLERI");
                entity.HasKey(e => e.ChHar_Guid);
                entity.HasIndex(e => e.ChHar_Guid).IsUnique();
            });

            // Code-keyed on dem_kod with a unique dem_Guid, so changing a fixed asset's code
            // follows the delete-and-insert rule from BARKOD_TANIMLARI.
            modelBuilder.Entity<DEMIRBASLAR>(entity =>
            {
                entity.ToTable("DEMIRBASLAR");
                entity.HasKey(e => e.dem_kod);
                entity.HasIndex(e => e.dem_Guid).IsUnique();
            });

            // Depots are keyed by dep_Guid rather than by any code column. Find on DEPOLAR
            // therefore needs the Guid, and a depot number has to be matched with a query.
            modelBuilder.Entity<DEPOLAR>(entity =>
            {
                entity.ToTable("DEPOLAR");
                entity.HasKey(e => e.dep_Guid);
                entity.HasIndex(e => e.dep_Guid).IsUnique();
            });

            // Inter-depot orders use the Guid-key pattern. Several order lines can share any other
            // column values, because only ssip_Guid must differ between rows.
            modelBuilder.Entity<DEPOLAR_ARASI_SIPARISLER>(entity =>
            {
                entity.ToTable("DEPOLAR_ARASI_SIPARISLER");
                entity.HasKey(e => e.ssip_Guid);
                entity.HasIndex(e => e.ssip_Guid).IsUnique();
            });

            // The Guid-key pattern again, with eir_Guid as both key and unique index.
            modelBuilder.Entity<E_IRSALIYE_DETAYLARI>(entity =>
            {
                entity.ToTable("E_IRSALIYE_DETAYLARI");
                entity.HasKey(e => e.eir_Guid);
                entity.HasIndex(e => e.eir_Guid).IsUnique();
            });

            // Keyed on egk_Guid with a unique index on the same column.
            modelBuilder.Entity<EVRAK_ACIKLAMALARI>(entity =>
            {
                entity.ToTable("EVRAK_ACIKLAMALARI");
                entity.HasKey(e => e.egk_Guid);
                entity.HasIndex(e => e.egk_Guid).IsUnique();
            });

            // Export files are code-keyed on ihr_kodu, and ihr_Guid carries the unique index.
            modelBuilder.Entity<IHRACAT_DOSYALARI>(entity =>
            {
                entity.ToTable("IHRACAT_DOSYALARI");
                entity.HasKey(e => e.ihr_kodu);
                entity.HasIndex(e => e.ihr_Guid).IsUnique();
            });

            // The key property is is_Kod with a capital K, unlike the lowercase kod columns
            // elsewhere. Lambdas must match the model's spelling exactly.
            modelBuilder.Entity<ISEMIRLERI>(entity =>
            {
                entity.ToTable("ISEMIRLERI");
                entity.HasKey(e => e.is_Kod);
                entity.HasIndex(e => e.is_Guid).IsUnique();
            });

            // Work order material states are identified by ish_Guid alone.
            modelBuilder.Entity<ISEMRI_MALZEME_DURUMLARI>(entity =>
            {
                entity.ToTable("ISEMRI_MALZEME_DURUMLARI");
                entity.HasKey(e => e.ish_Guid);
                entity.HasIndex(e => e.ish_Guid).IsUnique();
            });

            // Work centres are keyed by IsM_Kodu, with a unique IsM_Guid.
            modelBuilder.Entity<IS_MERKEZLERI>(entity =>
            {
                entity.ToTable("IS_MERKEZLERI");
                entity.HasKey(e => e.IsM_Kodu);
                entity.HasIndex(e => e.IsM_Guid).IsUnique();
            });

            // Import files mirror export files: ith_kodu is the key and ith_Guid is unique.
            modelBuilder.Entity<ITHALAT_DOSYALARI>(entity =>
            {
                entity.ToTable("ITHALAT_DOSYALARI");
                entity.HasKey(e => e.ith_kodu);
                entity.HasIndex(e => e.ith_Guid).IsUnique();
            });

            // Cargo definitions are code-keyed on krg_kodu.
            modelBuilder.Entity<KARGO_TANIMLARI>(entity =>
            {
                entity.ToTable("KARGO_TANIMLARI");
                entity.HasKey(e => e.krg_kodu);
                entity.HasIndex(e => e.krg_Guid).IsUnique();
            });

            // Cash registers are code-keyed on kas_kod, with a unique kas_Guid.
            modelBuilder.Entity<KASALAR>(entity =>
            {
                entity.ToTable("KASALAR");
                entity.HasKey(e => e.kas_kod);
                entity.HasIndex(e => e.kas_Guid).IsUnique();
            });

            // Consignment movements are Guid-keyed on kon_Guid.
            modelBuilder.Entity<KONSINYE_HAREKETLERI>(entity =>
            {
                entity.ToTable("KONSINYE_HAREKETLERI");
                entity.HasKey(e => e.kon_Guid);
                entity.HasIndex(e => e.kon_Guid).IsUnique();
            });

            // The summary table is keyed by stock code with no Guid. Tracked queries apply
            // identity resolution on that key. For example, if the table ever returns two rows
            // with the same kho_StokKodu, both come back as one instance; AsNoTracking keeps them
            // apart. It is mapped with ToTable, so Entity Framework treats it as a writable table.
            modelBuilder.Entity<KONSINYE_HAREKETLERI_OZET>(entity =>
            {
                entity.ToTable("KONSINYE_HAREKETLERI_OZET");
                entity.HasKey(e => e.kho_StokKodu);
            });

            // The MBT-prefixed types from here through MBTYETKILER all take the ID key. Only
            // MBTNAKLIYEKONTROL, MBTURETIM and MBTURETIM_DETAY add a unique index on a GUID
            // column.
            modelBuilder.Entity<MBTMIKROAPITANIMLARI>(entity =>
            {
                entity.ToTable("MBTMIKROAPITANIMLARI");
                // MIROLIA tables use a single ID key. Any other lookup column they have is not
                // declared as unique here unless listed.
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTADRESKODLARI>(entity =>
            {
                entity.ToTable("MBTADRESKODLARI");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTADRESYERLESIM>(entity =>
            {
                entity.ToTable("MBTADRESYERLESIM");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTALTBOLGEKODLARI>(entity =>
            {
                entity.ToTable("MBTALTBOLGEKODLARI");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTBOLGEKODLARI>(entity =>
            {
                entity.ToTable("MBTBOLGEKODLARI");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTDEPOKISITLAMA>(entity =>
            {
                entity.ToTable("MBTDEPOKISITLAMA");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTETIKETLER>(entity =>
            {
                entity.ToTable("MBTETIKETLER");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTETIKETLERDETAY>(entity =>
            {
                entity.ToTable("MBTETIKETLERDETAY");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTEVRAKSABLONLAR>(entity =>
            {
                entity.ToTable("MBTEVRAKSABLONLAR");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTKULLANICILAR>(entity =>
            {
                entity.ToTable("MBTKULLANICILAR");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTMESAJLASMA>(entity =>
            {
                entity.ToTable("MBTMESAJLASMA");
                entity.HasKey(e => e.ID);
            });

            // KONTROLGUID is unique while ID is the key. For example, two new entities with
            // different IDs but the same KONTROLGUID are both accepted by the change tracker. The
            // second one fails only when SaveChanges reaches a database that has the index.
            modelBuilder.Entity<MBTNAKLIYEKONTROL>(entity =>
            {
                entity.ToTable("MBTNAKLIYEKONTROL");
                entity.HasKey(e => e.ID);
                entity.HasIndex(e => e.KONTROLGUID).IsUnique();
            });

            modelBuilder.Entity<MBTOKUTULANSERILER>(entity =>
            {
                entity.ToTable("MBTOKUTULANSERILER");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTPALETTANIMLAMA>(entity =>
            {
                entity.ToTable("MBTPALETTANIMLAMA");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTPARAMETRELER>(entity =>
            {
                entity.ToTable("MBTPARAMETRELER");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTPARTILOTKISITLAMA>(entity =>
            {
                entity.ToTable("MBTPARTILOTKISITLAMA");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTRAMPAKODLARI>(entity =>
            {
                entity.ToTable("MBTRAMPAKODLARI");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTSABLONLAR>(entity =>
            {
                entity.ToTable("MBTSABLONLAR");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTSAYIMFISNO>(entity =>
            {
                entity.ToTable("MBTSAYIMFISNO");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTSAYIMLAR>(entity =>
            {
                entity.ToTable("MBTSAYIMLAR");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTSEVKIYATETIKETLERI>(entity =>
            {
                entity.ToTable("MBTSEVKIYATETIKETLERI");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTSISTEMPARAMETRELERI>(entity =>
            {
                entity.ToTable("MBTSISTEMPARAMETRELERI");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTSTOKBOLGELERI>(entity =>
            {
                entity.ToTable("MBTSTOKBOLGELERI");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTSTOKREZERVASYON>(entity =>
            {
                entity.ToTable("MBTSTOKREZERVASYON");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTTERMINALLER>(entity =>
            {
                entity.ToTable("MBTTERMINALLER");
                entity.HasKey(e => e.ID);
            });

            // URETIMGUID is unique per row. No relationship is configured between MBTURETIM and
            // MBTURETIM_DETAY, so linking a header to its details takes an explicit join or a
            // filter in the query.
            modelBuilder.Entity<MBTURETIM>(entity =>
            {
                entity.ToTable("MBTURETIM");
                entity.HasKey(e => e.ID);
                entity.HasIndex(e => e.URETIMGUID).IsUnique();
            });

            // MBTGUID is the detail row's unique column, separate from the ID key.
            modelBuilder.Entity<MBTURETIM_DETAY>(entity =>
            {
                entity.ToTable("MBTURETIM_DETAY");
                entity.HasKey(e => e.ID);
                entity.HasIndex(e => e.MBTGUID).IsUnique();
            });

            modelBuilder.Entity<MBTYAZICITANIMLARI>(entity =>
            {
                entity.ToTable("MBTYAZICITANIMLARI");
                entity.HasKey(e => e.ID);
            });

            modelBuilder.Entity<MBTYETKILER>(entity =>
            {
                entity.ToTable("MBTYETKILER");
                entity.HasKey(e => e.ID);
            });

            // The lot code pl_partikodu alone is the key. Two lots cannot share a code in this
            // model, and pl_Guid adds a second uniqueness rule.
            modelBuilder.Entity<PARTILOT>(entity =>
            {
                entity.ToTable("PARTILOT");
                entity.HasKey(e => e.pl_partikodu);
                entity.HasIndex(e => e.pl_Guid).IsUnique();
            });

            // Personnel are code-keyed on per_kod, with a unique per_Guid.
            modelBuilder.Entity<PERSONELLER>(entity =>
            {
                entity.ToTable("PERSONELLER");
                entity.HasKey(e => e.per_kod);
                entity.HasIndex(e => e.per_Guid).IsUnique();
            });

            // Proforma orders are Guid-keyed on pro_Guid. PROJELER below uses a pro_ prefix too
            // but is keyed by pro_kodu; the two types are unrelated here.
            modelBuilder.Entity<PROFORMA_SIPARISLER>(entity =>
            {
                entity.ToTable("PROFORMA_SIPARISLER");
                entity.HasKey(e => e.pro_Guid);
                entity.HasIndex(e => e.pro_Guid).IsUnique();
            });

            modelBuilder.Entity<PROJELER>(entity =>
            {
                entity.ToTable("PROJELER");
                entity.HasKey(e => e.pro_kodu);
                entity.HasIndex(e => e.pro_Guid).IsUnique();
            });

            // Shelf addresses are code-keyed on ra_kod, with a unique ra_Guid.
            modelBuilder.Entity<RAF_ADRESLERI>(entity =>
            {
                entity.ToTable("RAF_ADRESLERI");
                entity.HasKey(e => e.ra_kod);
                entity.HasIndex(e => e.ra_Guid).IsUnique();
            });

            // Purchase conditions, purchase requests and sales conditions below all use the
            // Guid-key pattern, each on its own prefixed Guid column.
            modelBuilder.Entity<SATINALMA_SARTLARI>(entity =>
            {
                entity.ToTable("SATINALMA_SARTLARI");
                entity.HasKey(e => e.sas_Guid);
                entity.HasIndex(e => e.sas_Guid).IsUnique();
            });

            modelBuilder.Entity<SATINALMA_TALEPLERI>(entity =>
            {
                entity.ToTable("SATINALMA_TALEPLERI");
                entity.HasKey(e => e.stl_Guid);
                entity.HasIndex(e => e.stl_Guid).IsUnique();
            });

            modelBuilder.Entity<SATIS_SARTLARI>(entity =>
            {
                entity.ToTable("SATIS_SARTLARI");
                entity.HasKey(e => e.sat_Guid);
                entity.HasIndex(e => e.sat_Guid).IsUnique();
            });

            // Count results are keyed on sym_Guid, so repeated counts of one stock item are
            // separate rows.
            modelBuilder.Entity<SAYIM_SONUCLARI>(entity =>
            {
                entity.ToTable("SAYIM_SONUCLARI");
                entity.HasKey(e => e.sym_Guid);
                entity.HasIndex(e => e.sym_Guid).IsUnique();
            });

            // Orders are keyed per row by sip_Guid, not by an order number. Lines that share a
            // document number are therefore separate entities.
            modelBuilder.Entity<SIPARISLER>(entity =>
            {
                entity.ToTable("SIPARISLER");
                entity.HasKey(e => e.sip_Guid);
                entity.HasIndex(e => e.sip_Guid).IsUnique();
            });

            // Keyed on so_Kodu with no Guid, so the identity-resolution rule described for
            // KONSINYE_HAREKETLERI_OZET applies here too.
            modelBuilder.Entity<SIPARISLER_OZET>(entity =>
            {
                entity.ToTable("SIPARISLER_OZET");
                entity.HasKey(e => e.so_Kodu);
            });

            modelBuilder.Entity<SORUMLULUK_MERKEZLERI>(entity =>
            {
                entity.ToTable("SORUMLULUK_MERKEZLERI");
                entity.HasKey(e => e.som_kod);
                entity.HasIndex(e => e.som_Guid).IsUnique();
            });

            // Stock cards are keyed by sto_kod. Find on STOKLAR takes the stock code, and sto_Guid
            // is unique as well.
            modelBuilder.Entity<STOKLAR>(entity =>
            {
                entity.ToTable("STOKLAR");
                entity.HasKey(e => e.sto_kod);
                entity.HasIndex(e => e.sto_Guid).IsUnique();
            });

            modelBuilder.Entity<STOK_ALTERNATIFLERI>(entity =>
            {
                entity.ToTable("STOK_ALTERNATIFLERI");
                entity.HasKey(e => e.sa_kod);
                entity.HasIndex(e => e.sa_Guid).IsUnique();
            });

            // The key is Bdn_kodu with a capital B while the index is on bdn_Guid. Both spellings
            // must match the model properties exactly.
            modelBuilder.Entity<STOK_BEDEN_TANIMLARI>(entity =>
            {
                entity.ToTable("STOK_BEDEN_TANIMLARI");
                entity.HasKey(e => e.Bdn_kodu);
                entity.HasIndex(e => e.bdn_Guid).IsUnique();
            });

            modelBuilder.Entity<STOK_DEPO_DETAYLARI>(entity =>
            {
                entity.ToTable("STOK_DEPO_DETAYLARI");
                entity.HasKey(e => e.sdp_Guid);
                entity.HasIndex(e => e.sdp_Guid).IsUnique();
            });

            // Stock movements are Guid-keyed on sth_Guid. The extension table STOK_HAREKETLERI_EK
            // has its own sthek_Guid key, and no link to this table is configured here.
            modelBuilder.Entity<STOK_HAREKETLERI>(entity =>
            {
                entity.ToTable("STOK_HAREKETLERI");
                entity.HasKey(e => e.sth_Guid);
                entity.HasIndex(e => e.sth_Guid).IsUnique();
            });

            modelBuilder.Entity<STOK_HAREKETLERI_EK>(entity =>
            {
                entity.ToTable("STOK_HAREKETLERI_EK");
                entity.HasKey(e => e.sthek_Guid);
                entity.HasIndex(e => e.sthek_Guid).IsUnique();
            });

            // Summary rows are keyed by sho_StokKodu, with at most one tracked instance per stock
            // code.
            modelBuilder.Entity<STOK_HAREKETLERI_OZET>(entity =>
            {
                entity.ToTable("STOK_HAREKETLERI_OZET");
                entity.HasKey(e => e.sho_StokKodu);
            });

            // Categories, brands, models, packages, colours and departments below follow the
            // code-key pattern, each with a unique Guid index.
            modelBuilder.Entity<STOK_KATEGORILERI>(entity =>
            {
                entity.ToTable("STOK_KATEGORILERI");
                entity.HasKey(e => e.ktg_kod);
                entity.HasIndex(e => e.ktg_Guid).IsUnique();
            });

            modelBuilder.Entity<STOK_MARKALARI>(entity =>
            {
                entity.ToTable("STOK_MARKALARI");
                entity.HasKey(e => e.mrk_kod);
                entity.HasIndex(e => e.mrk_Guid).IsUnique();
            });

            modelBuilder.Entity<STOK_MODEL_TANIMLARI>(entity =>
            {
                entity.ToTable("STOK_MODEL_TANIMLARI");
                entity.HasKey(e => e.mdl_kodu);
                entity.HasIndex(e => e.mdl_Guid).IsUnique();
            });

            modelBuilder.Entity<STOK_PAKET_TANIMLARI>(entity =>
            {
                entity.ToTable("STOK_PAKET_TANIMLARI");
                entity.HasKey(e => e.pak_kod);
                entity.HasIndex(e => e.pak_Guid).IsUnique();
            });

            modelBuilder.Entity<STOK_RENK_TANIMLARI>(entity =>
            {
                entity.ToTable("STOK_RENK_TANIMLARI");
                entity.HasKey(e => e.rnk_kodu);
                entity.HasIndex(e => e.rnk_Guid).IsUnique();
            });

            modelBuilder.Entity<STOK_REYONLARI>(entity =>
            {
                entity.ToTable("STOK_REYONLARI");
                entity.HasKey(e => e.ryn_kod);
                entity.HasIndex(e => e.ryn_Guid).IsUnique();
            });

            // Price list lines are Guid-keyed on sfiyat_Guid.
            modelBuilder.Entity<STOK_SATIS_FIYAT_LISTELERI>(entity =>
            {
                entity.ToTable("STOK_SATIS_FIYAT_LISTELERI");
                entity.HasKey(e => e.sfiyat_Guid);
                entity.HasIndex(e => e.sfiyat_Guid).IsUnique();
            });

            // Price list definitions are keyed on sfl_Guid with no extra index. The key alone
            // keeps it unique.
            modelBuilder.Entity<STOK_SATIS_FIYAT_LISTE_TANIMLARI>(entity =>
            {
                entity.ToTable("STOK_SATIS_FIYAT_LISTE_TANIMLARI");
                entity.HasKey(e => e.sfl_Guid);
            });

            // Sectors and manufacturers below are code-keyed with unique Guids; serial number
            // definitions are keyed on chz_Guid.
            modelBuilder.Entity<STOK_SEKTORLERI>(entity =>
            {
                entity.ToTable("STOK_SEKTORLERI");
                entity.HasKey(e => e.sktr_kod);
                entity.HasIndex(e => e.sktr_Guid).IsUnique();
            });

            modelBuilder.Entity<STOK_SERINO_TANIMLARI>(entity =>
            {
                entity.ToTable("STOK_SERINO_TANIMLARI");
                entity.HasKey(e => e.chz_Guid);
                entity.HasIndex(e => e.chz_Guid).IsUnique();
            });

            modelBuilder.Entity<STOK_URETICILERI>(entity =>
            {
                entity.ToTable("STOK_URETICILERI");
                entity.HasKey(e => e.urt_kod);
                entity.HasIndex(e => e.urt_Guid).IsUnique();
            });

            // Branches are keyed by Sube_Guid, so Find needs the Guid rather than a branch number.
            modelBuilder.Entity<SUBELER>(entity =>
            {
                entity.ToTable("SUBELER");
                entity.HasKey(e => e.Sube_Guid);
                entity.HasIndex(e => e.Sube_Guid).IsUnique();
            });

            // Base product recipes are Guid-keyed on mre_Guid.
            modelBuilder.Entity<TEMEL_URUN_RECETELERI>(entity =>
            {
                entity.ToTable("TEMEL_URUN_RECETELERI");
                entity.HasKey(e => e.mre_Guid);
                entity.HasIndex(e => e.mre_Guid).IsUnique();
            });

            // Delivery types are code-keyed on tslt_kod.
            modelBuilder.Entity<TESLIM_TURLERI>(entity =>
            {
                entity.ToTable("TESLIM_TURLERI");
                entity.HasKey(e => e.tslt_kod);
                entity.HasIndex(e => e.tslt_Guid).IsUnique();
            });

            // Transfer waybills and transfer orders below are each keyed by their own Guid column.
            modelBuilder.Entity<TRANSFER_IRSALIYELERI>(entity =>
            {
                entity.ToTable("TRANSFER_IRSALIYELERI");
                entity.HasKey(e => e.transirs_Guid);
                entity.HasIndex(e => e.transirs_Guid).IsUnique();
            });

            modelBuilder.Entity<TRANSFER_SIPARISLERI>(entity =>
            {
                entity.ToTable("TRANSFER_SIPARISLERI");
                entity.HasKey(e => e.transsip_Guid);
                entity.HasIndex(e => e.transsip_Guid).IsUnique();
            });

            // Production material plans are code-keyed on upl_kodu, with a unique upl_Guid.
            modelBuilder.Entity<URETIM_MALZEME_PLANLAMA>(entity =>
            {
                entity.ToTable("URETIM_MALZEME_PLANLAMA");
                entity.HasKey(e => e.upl_kodu);
                entity.HasIndex(e => e.upl_Guid).IsUnique();
            });

            // Production requests are Guid-keyed on utl_Guid.
            modelBuilder.Entity<URETIM_TALEPLERI>(entity =>
            {
                entity.ToTable("URETIM_TALEPLERI");
                entity.HasKey(e => e.utl_Guid);
                entity.HasIndex(e => e.utl_Guid).IsUnique();
            });

            // Products are keyed by uru_stok_kod. Each stock code holds at most one URUNLER row in
            // this model.
            modelBuilder.Entity<URUNLER>(entity =>
            {
                entity.ToTable("URUNLER");
                entity.HasKey(e => e.uru_stok_kod);
                entity.HasIndex(e => e.uru_Guid).IsUnique();
            });

            // Product recipe rows are Guid-keyed, so one product can have many recipe rows.
            modelBuilder.Entity<URUN_RECETELERI>(entity =>
            {
                entity.ToTable("URUN_RECETELERI");
                entity.HasKey(e => e.rec_Guid);
                entity.HasIndex(e => e.rec_Guid).IsUnique();
            });

            modelBuilder.Entity<VERILEN_TEKLIFLER>(entity =>
            {
                entity.ToTable("VERILEN_TEKLIFLER");
                entity.HasKey(e => e.tkl_Guid);
                entity.HasIndex(e => e.tkl_Guid).IsUnique();
            });

            // Keyed on DB_kod, with a unique DB_Guid.
            modelBuilder.Entity<VERI_TABANLARI>(entity =>
            {
                entity.ToTable("VERI_TABANLARI");
                entity.HasKey(e => e.DB_kod);
                entity.HasIndex(e => e.DB_Guid).IsUnique();
            });

            // The loading header is code-keyed on yk_kodu. Its detail rows below are keyed on
            // ykd_Guid, with no relationship configured between the two.
            modelBuilder.Entity<YUKLEME_KABUL>(entity =>
            {
                entity.ToTable("YUKLEME_KABUL");
                entity.HasKey(e => e.yk_kodu);
                entity.HasIndex(e => e.yk_Guid).IsUnique();
            });

            modelBuilder.Entity<YUKLEME_KABUL_DETAY>(entity =>
            {
                entity.ToTable("YUKLEME_KABUL_DETAY");
                entity.HasKey(e => e.ykd_Guid);
                entity.HasIndex(e => e.ykd_Guid).IsUnique();
            });

            // Visit movements are Guid-keyed on zyrt_Guid.
            modelBuilder.Entity<ZIYARET_HAREKETLERI>(entity =>
            {
                entity.ToTable("ZIYARET_HAREKETLERI");
                entity.HasKey(e => e.zyrt_Guid);
                entity.HasIndex(e => e.zyrt_Guid).IsUnique();
            });

            // The last mapping takes the ID key with no further index, the same shape as the plain
            // MBT tables.
            modelBuilder.Entity<ZZZ_MBTETIKETLERIMIZ>(entity =>
            {
                entity.ToTable("ZZZ_MBTETIKETLERIMIZ");
                entity.HasKey(e => e.ID);
            });
        }
    }
}
