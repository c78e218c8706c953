/*
 * Looks up every user-facing text in a two-dimensional table, with a TEXT value as the row and a
 * LANGUAGE value as the column. A static current language picks the column. Changing it raises
 * PropertyChanged with an empty name on the shared LocalizationData instance. Bindings on that
 * instance then read their texts again in the new language.
 */
namespace Talvavio
{
    /// <summary>
    /// Row of Texts.Text; the name is the Czech text of the row.
    /// </summary>
    public enum TEXT
    {
        /// <summary>
        /// Each value is used as a row index of Texts.Text, so the numbers must stay in step with
        /// the table's rows; they run from 0 to 133 without gaps.
        /// </summary>
        Text_není_zadán = 0,
        POŽÁR = 1,
        PROVOZ = 2,
        VYPNUTO = 3,
        TEST = 4,
        PORUCHA = 5,
        SYSTÉMOVÁ = 6,
        Log = 7,
        Připojit = 8,
        Odpojit = 9,
        RS485 = 10,
        Spojení_přerušeno = 11,
        Kopírovat_do_schránky = 12,
        Stáhnout_události = 13,
        Datum_a_čas = 14,
        Adresa = 15,
        Událost = 16,
        Uživatelský_text = 17,
        Typ = 18,
        Vstup_výstup = 19,
        Test = 20,
        Vypnutí = 21,
        Ostatní = 22,
        Poplach = 23,
        Porucha = 24,
        Neplatná_data = 25,
        Služba_Talvavio_service_spuštěna = 26,
        Chyba_přehrávání_zvuku = 27,
        Neznámá_zpráva = 28,
        Port_uzavřen = 29,
        Port_otevřen = 30,
        Port_nelze_otevřít = 31,
        Chyba_čtení_dat = 32,
        Spojení_navázáno = 33,
        Chyba_zápisu_dat_na_port = 34,
        Spojení_ukončeno = 35,
        Filtry = 36,
        Události = 37,
        Verze = 38,
        Nekompatibilní_verze = 39,
        LAN = 40,
        Neplatný_externí_přístupový_kód_nebo_není_povolený_vzdálený_přístup = 41,
        Externí_přístupový_kód = 42,
        SSL_přímo = 43,
        SSL_server = 44,
        Chyba_SSL = 45,
        Čekání_na_připojení_klienta_na_portu = 46,
        Klient_žádá_o_připojení = 47,
        Spárováno = 48,
        Požadavek_na_spárování = 49,
        Typ_spojení = 50,
        Párovací_klíč = 51,
        SSL_certifikát = 52,
        Autentizace_jména_serveru = 53,
        Importováno = 54,
        Heslo_privátního_klíče = 55,
        IP_adresa_Doménové_jméno = 56,
        Port = 57,
        Párovací_klíč_už_je_použit = 58,
        Nejsou_připojeny_reproduktory_ani_sluchátka = 59,
        Použité_knihovny = 60,
        Zásady_ochrany_soukromí = 61,
        Zásady_ochrany_soukromí_odkaz = 62,
        Neplatný_párovací_klíč = 63,
        Jméno_profilu = 64,
        Uložit_profil = 65,
        Načíst_profil = 66,
        Smazat_profil = 67,
        Přijmout = 68,
        Odmítnout = 69,
        EULA = 70,
        Nastavení = 71,
        Nepoužívat = 72,
        Linkový_modul = 73,
        Vstupně_výstupní_modul = 74,
        Smyčkový_modul = 75,
        Modul_periferií_2 = 76,
        Modul_periferií_1 = 77,
        Masterový_modul = 78,
        Slaveový_modul = 79,
        Modul_skupin = 80,
        Modul_zařízení = 81,
        Systémový_modul = 82,
        Displejový_modul = 83,
        Napájecí_modul = 84,
        Skupina = 85,
        Linkový_prvek = 86,
        Systémová_adresa = 87,
        Vstup = 88,
        Výstup = 89,
        Slave = 90,
        Master = 91,
        Uživatelská_funkce = 92,
        Linka = 93,
        Smyčka = 94,
        Nadstavba = 95,
        ZDP = 96,
        OPPO = 97,
        Vzdálené_zobrazení = 98,
        Ethernet = 99,
        LTE_GSM_modul = 100,
        Telefonní_číslo = 101,
        Žádné_zařízení = 102,
        Seznam_profilů = 103,
        Výstupy = 104,
        Testy = 105,
        Aktualizovat = 106,
        Stav = 107,
        Modbus = 108,
        Email = 109,
        Klasické_zobrazení = 110,
        Profily = 111,
        Licence = 112,
        Licenční_smlouva_s_koncovým_uživatelem = 113,
        Jazyk = 114,
        Mobilní_zobrazení = 115,
        O_aplikaci = 116,
        Ano = 117,
        Ne = 118,
        Přidat_profil = 119,
        Uživatelské_texty_LED = 120,
        Nastavení_profilu = 121,
        Světlý_režim = 122,
        Tmavý_režim = 123,
        Systémová_porucha = 124,
        Porucha_sběrnice = 125,
        Externí_siréna = 126,
        Nebezpečí = 127,
        Chyba = 128,
        Zkouška = 129,
        Obecná_porucha = 130,
        Porucha_dohledu = 131,
        Porucha_propojení = 132,
        Nápověda_klávesnice = 133,
    }

    /// <summary>
    /// Column of Texts.Text and index of CieEvent.EventText.
    /// </summary>
    public enum LANGUAGE
    {
        /// <summary>
        /// The numeric value is the index used directly, so a new language needs a column at the
        /// same position in the table.
        /// </summary>
        CZECH = 0,
        ENGLISH = 1,
        SLOVAK = 2,
    }

    /// <summary>
    /// Current language of the texts.
    /// </summary>
    public static class LocalizationExtension
    {
        /// <summary>
        /// Czech is used until Language is first set.
        /// </summary>
        private static LANGUAGE language = LANGUAGE.CZECH;
        public static LANGUAGE Language
        {
            get => language;
            set
            {
                language = value;
                // Every set refreshes the bindings, even when the value is unchanged.
                ClearLocalizationCache();
            }
        }

        /// <summary>
        /// Tells the bound texts to read them again.
        /// </summary>
        public static void ClearLocalizationCache()
        {
            // An empty property name tells WPF that all properties changed, so every binding on
            // Instance reads its text again.
            LocalizationData.Instance.OnPropertyChanged("");
        }
    }

    /// <summary>
    /// Texts of the current language; Instance is the binding source of the pages.
    /// </summary>
    public partial class LocalizationData : NotifyChangedBase
    {
        /// <summary>
        /// Only bindings to this instance are refreshed by ClearLocalizationCache.
        /// </summary>
        public static LocalizationData Instance { get; } = new LocalizationData();

        public static string GetLocalizedText(TEXT text)
        {
            // The language is read on each call and nothing is cached, so a text fetched after
            // Language changes comes in the new language.
            return GetLocalizedTextLanguage(text, LocalizationExtension.Language);
        }

        public static string GetLocalizedTextLanguage(TEXT text, LANGUAGE language)
        {
            // Both enums are cast to their numbers; for example TEXT.Log (7) in ENGLISH (1) reads
            // Texts.Text[7, 1].
            return Texts.Text[(int)text, (int)language];
        }
    }
}
