/*
 * Declares the fixed-layout structs and enumerations that describe configuration data and the
 * replies read from a unit: a configuration header, a per-master record, identification and
 * operation responses, an event record and several flag containers. Every struct uses sequential
 * layout with Pack = 1, so declaration order and field widths fix each field's position, and
 * reordering or inserting a field moves everything after it. Array fields state their expected
 * element count only in a Size attribute and stay null until code assigns them. The enumerations
 * number the values shared by these layouts: how a configuration block or user text is located,
 * communication addresses, and text identifiers from 256 up to TEXT_NO_TEXT at 0xFFFF. No methods
 * are defined here, so any serialization or validation is left to the code that uses these types.
 */
using System;
using System.Runtime.InteropServices;

namespace Talvavio
{
    // enumy

    public enum CONFIGURATION_CONFIGURATION_CHAIN
    {
        /// <summary>
        /// Members have no explicit values, so they run 0 to 3 in order (NONE 0, INPLACE 1,
        /// ADDRESS_OFFSET 2, POINTER 3), which fits the two bits that ContentFlags reserves for
        /// configurationChain; inserting a member above POINTER renumbers every member after it.
        /// </summary>
        CONFIGURATION_CONFIGURATION_CHAIN_NONE,                         // bez konfigurace
        CONFIGURATION_CONFIGURATION_CHAIN_INPLACE,                      // konfigurace A9, A10-blok v systému na pevno
        CONFIGURATION_CONFIGURATION_CHAIN_ADDRESS_OFFSET,	            // konfigurace A9, A10-blok v systému - offset 
        CONFIGURATION_CONFIGURATION_CHAIN_POINTER,                      // konfigurace není kompletní, je pouze ukazatel na pokračování
    }

    /// <summary>
    /// Like the chain enum, this one numbers 0 to 3 implicitly, which fits the two bits of
    /// ContentFlags.userText, and reordering its members changes their stored values.
    /// </summary>
    public enum CONFIGURATION_USER_TEXT
    {
        CONFIGURATION_USER_TEXT_NONE,          // prvek bez textu, musi se zadat konkrétní alarm na text
        CONFIGURATION_USER_TEXT_INPLACE,       //uživatelský text na chip-u chip musí obsahovat i tyto data
        CONFIGURATION_USER_TEXT_ADDRESS_OFFSET,// uživatelský text - offset na text v uživatelské ROM-ce
        CONFIGURATION_USER_TEXT_ADDRESS,       // ukazatel na log. text
    }



    // bitove priznaky zarizeni
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CieState
    {
        /// <summary>
        /// The flags are kept as one raw byte with no named bits here, so reading or setting a flag
        /// means masking asByte directly.
        /// </summary>
        public byte asByte;
    }

    // bitove priznaky konfigurace (podle ISL - A9.6)
   [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ConfigurationFlags
    {
        /// <summary>
        /// The whole flag set is one 16-bit word, so this struct takes two bytes wherever it is
        /// embedded, as in ConfigurationMaster.configurationFlagsW.
        /// </summary>
        public UInt16 asWord;
    }


    //konfigurační hlavička
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ConfigurationHeader
    {
        /// <summary>
        /// Fields of the header follow one another without padding in the order written, so this
        /// checksum is the first four bytes of the structure.
        /// </summary>
        public uint originalChecksumDW;
        /// <summary>
        /// Sixteen uint entries, one for each element of the array; the element count comes only
        /// from the Size attribute, not from the array type.
        /// </summary>
        [Size(16)]
        public uint[] masterConfigurationDWPointer;
        public uint firstUnusedAddressDWPointer;
        public uint configurationProgramDWPointer;

        public uint configurationUniqueId;

        /// <summary>
        /// The largest block in the header; its byte count is fixed by the Size attribute, and
        /// every field declared after it sits after these bytes.
        /// </summary>
        [Size(18804)]
        public byte[] fonts;                     // nové fonty zámků

        [Size(448)]
        public byte[] weekSetupW;                // ROM-ka s předdefinovaným týdenním plánem

        /// <summary>
        /// Sixteen ushorts hold the eight hour-and-minute pairs named in the trailing comment,
        /// because 8 entries times 2 values gives 16 elements; timeT2sW below has the same shape.
        /// </summary>
        [Size(16)]
        public ushort[] timeT1sW;	           // week setup1 = { hommer [0..23], minute [0..59]}*8;	
        [Size(16)]
        public ushort[] timeT2sW;	           // Week setup2 = { hommer [0..23], minute [0..59]}*8;	


        /// <summary>
        /// Seven NetworkAddress values follow back to back, so the header's total size depends on
        /// NetworkAddress's size, which is declared outside this code.
        /// </summary>
        public NetworkAddress inputShzActive;
        public NetworkAddress inputZdpOff;
        public NetworkAddress inputZdpTest;
        public NetworkAddress inputZdpActive;
        public NetworkAddress outputZdpOff;
        public NetworkAddress outputZdpTest;
        public NetworkAddress outputZdpActive;

        /// <summary>
        /// The length is held in a uint, so it cannot be negative and has a 32-bit upper limit.
        /// </summary>
        public uint systemTextsLengthDW;

        /// <summary>
        /// A single byte, so the stored value ranges from 0 to 255.
        /// </summary>
        public byte delayMainPowerFailureM;          

        /// <summary>
        /// Thirty-two bytes that no named field uses; any new header field placed before them
        /// changes the offset of the two maps that follow.
        /// </summary>
        [Size(32)]
        public byte[] reserved;

        /// <summary>
        /// Sixteen bytes give 128 bits, and detectorsdefaultSetupMap below has the same size.
        /// </summary>
        [Size(16)]
        public byte[] detectorsBlinkingNotAllowedMap;

        [Size(16)]
        public byte[] detectorsdefaultSetupMap;
    };

    //identification and type of the unit
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ConfigurationIdentificationResponse
    {
        /// <summary>
        /// The struct's size and offsets depend on the width of MASTER_TYPE, which is declared
        /// outside this code.
        /// </summary>
        public MASTER_TYPE deviceType;
        public UInt16 softwareVersionW;
        public UInt16 hardwareVersionW;
        public UInt16 externalPasswordW;
        public ushort configurationCompabilityVersionW;
        /// <summary>
        /// checkSum has no access modifier and so is private to the struct, yet it still takes the
        /// last byte of the sequential layout.
        /// </summary>
        byte checkSum;
    }

    //configuration task
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ConfigurationMaster
    {
        /// <summary>
        /// Opens the per-master record; this length field is a uint and is followed directly by the
        /// master type.
        /// </summary>
        public uint masterConfigurationLengthDW;
        public MASTER_TYPE masterType; // 16 bbits

        //user timer
        [Size(12)]
        public byte[] userTimerSetupW;

        /// <summary>
        /// Embeds the two-byte ConfigurationFlags word inline, not by reference, because it is a
        /// struct.
        /// </summary>
        public ConfigurationFlags configurationFlagsW;

        /// <summary>
        /// No access modifier makes this field private, though it keeps its place between
        /// configurationFlagsW and printSetup in the layout.
        /// </summary>
        ACCESS_LEVEL manualAlarmAccesLevel; // 8 bbits
        [Size(3)]
        public byte[] printSetup; // 24 bits
        public byte implicitSubsystems;

        [Size(16)]
        public byte[] masterTransfers;    // 128 bits
        /// <summary>
        /// A 16-bit mask, so it can hold at most 16 separate bit positions.
        /// </summary>
        public ushort filledModuleMaskW;
    };

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ConfigurationOperationResponse
    {
        /// <summary>
        /// The response begins with a single byte for the confirmed operation, followed directly by
        /// a 16-bit map with no padding between them because of Pack = 1.
        /// </summary>
        public byte confirmedOperation;
        public ushort masterMapW;

        /// <summary>
        /// Block numbers are held as three-byte arrays rather than integers, so turning one into a
        /// number means combining the bytes, and no byte order is set here; lastSentBlockNumberTBN
        /// has the same form.
        /// </summary>
        [Size(3)]
        public byte[] lastWrittenBlockNumberTBN;

        [Size(3)]
        public byte[] lastSentBlockNumberTBN;

        /// <summary>
        /// Unlike the identification response, this checkSum is public, and it is the final byte of
        /// the layout.
        /// </summary>
        public byte checkSum;
    };

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct CieEventStructure
  {
    /// <summary>
    /// A plain 32-bit value; this struct defines no encoding for the date and time.
    /// </summary>
    public UInt32 dateTime;
    public  NetworkAddress address;
    public Byte eventNumber;
  };

  // sdílené definice

    public enum COMMUNICATION_ADDRESS
    {
        /// <summary>
        /// The first member is 0 and the next explicit value is 64, so 1 to 63 have no names in
        /// this enum.
        /// </summary>
        COMMUNICATION_ADDRESS_MASTERS, // procesory zahrnuje Display masterový i linkový modul
        COMMUNICATION_ADDRESS_MODULES = 64,
        COMMUNICATION_ADDRESS_SYSTEM = 66,
        /// <summary>
        /// USER_MODULES has no explicit value and so follows SYSTEM as 67; 68 to 78 are unnamed up
        /// to RESERVE13 at 79.
        /// </summary>
        COMMUNICATION_ADDRESS_USER_MODULES,
        COMMUNICATION_ADDRESS_RESERVE13 = 79,

        COMMUNICATION_ADDRESS_NOT_USED = 80,
        COMMUNICATION_ADDRESS_POWER = 81,
        COMMUNICATION_ADDRESS_DISPLAY = 82,
        COMMUNICATION_ADDRESS_RS232 = 83,

        COMMUNICATION_ADDRESS_PRINT = 84,
        COMMUNICATION_ADDRESS_USB = 85,
        COMMUNICATION_ADDRESS_SLAVE485 = 86,

        /// <summary>
        /// MAX is 87, one above the last named device address SLAVE485 at 86.
        /// </summary>
        COMMUNICATION_ADDRESS_MAX = 87,

        /// <summary>
        /// NONE, REDIRECT and ALL take 127, 128 and 255; all three fit in one byte, even though the
        /// enum's underlying type is int.
        /// </summary>
        COMMUNICATION_ADDRESS_NONE = 127,
        COMMUNICATION_ADDRESS_REDIRECT = 128,

        COMMUNICATION_ADDRESS_ALL = 255,
    };



  // content flags
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ContentFlags
    {
        /// <summary>
        /// The Bits widths add up to 1 + 2 + 2 + 1 + 1 + 1 = 8, one byte, whereas each C# field is
        /// a full byte, so a value stored in a field must stay within its width, such as 0 to 1
        /// here.
        /// </summary>
        [Bits(1)]
        public byte subsystems;

        /// <summary>
        /// Two bits allow 0 to 3, the range of CONFIGURATION_USER_TEXT; configurationChain below
        /// has the same width and matches CONFIGURATION_CONFIGURATION_CHAIN.
        /// </summary>
        [Bits(2)]
        public byte userText;

        [Bits(2)]
        public byte configurationChain;

        [Bits(1)]
        public byte addressOff;

        [Bits(1)]
        public byte addressTest;

        [Bits(1)]
        public byte extraByte;
    };
    


    public enum CIE_TEXT
    {
        /// <summary>
        /// Text identifiers start at 256, and each member without a value is one more than the one
        /// before, so TEXT_MHU_117 is 257 and TEXT_MHU_115 is 259.
        /// </summary>
        TEXT_MHU_116 = 256,
        TEXT_MHU_117,
        TEXT_MHS_815,
        TEXT_MHU_115,
        TEXT_MHS_817,
        /// <summary>
        /// The explicit 262 leaves 261 unnamed after TEXT_MHS_817 at 260; every later explicit
        /// value is above the implicit run before it, so no two names share a number.
        /// </summary>
        TEXT_pri = 262,
        TEXT_FONT2_ANO,
        TEXT_FONT2_NE,
        TEXT_Automatický_letní_čas,
        TEXT_sek,
        TEXT_FONT2_NEPŘETRZITÝ,
        TEXT_FONT2_LISTY,
        TEXT_Svod_linek,
        TEXT_Vypínání_zapínání_adresou,
        TEXT_FONT2_POÚTSTČTPÁSONE,
        TEXT_FONT2_STAV,
        TEXT_FONT2_NASTAVENÍ,
        TEXT_Zadejte_přístupový_kód,
        TEXT_FONT2_EXIT,
        TEXT_Úroveň_přístupu,
        TEXT_Diagnostika,
        TEXT_Pauza_mezi_měřeními,
        TEXT_Moduly,
        TEXT_Volné_místo,
        TEXT_Help,
        TEXT_FONT2_ODPOVĚDI = 283,
        TEXT_Konvenční,
        TEXT_Proudový,
        TEXT_Rozepnutý_sepnout,
        TEXT_Sepnutý_rozepnout,
        TEXT_Omezená_detekce_pozárů_,
        TEXT_FONT2_ZMĚNIT_ADRESU,
        TEXT_Nová_adresa,
        TEXT_Port_vzdáleného_zobrazení,
        TEXT_Podsvícení_displeje,
        TEXT_Ethernet_MAC,
        TEXT_Kvalita_signálu,
        TEXT_Vybrat_moduly = 296,
        TEXT_ano,
        TEXT_ne,
        TEXT_den = 301,
        TEXT_noc,
        TEXT_Zhasínání_podsvícení,
        TEXT_Kalibrace_smyček,
        TEXT_Neotestované_adresy,
        TEXT_Zkouska_sirén,
        TEXT_GSM_komunikace,
        TEXT_Vlozte_kartu,
        TEXT_Přepínání_DEN_NOC = 315,
        TEXT_čas = 317,
        TEXT_Firmware_procesoru,
        TEXT_Konfigurace_procesoru,
        TEXT_Kontrola_modulů_procesorem,
        TEXT_akce = 322,
        TEXT_DEN = 326,
        TEXT_NOC,
        TEXT_probíhá = 333,
        TEXT_Přepsat_konfiguraci_ = 337,
        TEXT_Neobsazená_adresa,
        TEXT_HLAVNÍ_MENU = 356,
        TEXT_Zobrazení_stavu_zařízení,
        TEXT_Nastavení_parametrů_zařízení,
        TEXT_Vypínání_zapínání,
        TEXT_Testování,
        TEXT_Počítadla_poplachů_a_poruch,
        TEXT_Funkce_tisku,
        TEXT_Uzivatelské_funkce,
        TEXT_Rezim_DEN_NOC,
        TEXT_Reálný_čas,
        TEXT_Časy_T1_T2,
        TEXT_Přístupové_kódy = 368,
        TEXT_Smazání_vsech_událostí,
        TEXT_Nastavení_adres_RS_485_422,
        TEXT_Nulování_počítadel,
        TEXT_Konfigurační_příznaky,
        TEXT_Nastavení_zařízení,
        TEXT_Smazat_záznamy,
        TEXT_Skupiny = 377,
        TEXT_Vstupy_výstupy,
        TEXT_Sekundární_nastavení,
        TEXT_Systém = 381,
        TEXT_Automatický_tisk,
        TEXT_Nastavení_tisku,
        TEXT_Tisk_protokolu_událostí,
        TEXT_Poplachový_trezor = 387,
        TEXT_Od_nulování,
        TEXT_Vsechny,
        TEXT_Poplachy = 392,
        TEXT_Poruchy,
        TEXT_Vypnuto_zapnuto,
        TEXT_Ostatní,
        TEXT_Stav_zařízení = 397,
        TEXT_Čtení_stavu_nastavení_prvků = 401,
        TEXT_Zobrazení_stavu_počítadel = 403,
        TEXT_Vypnuté_adresy,
        TEXT_Adresy_v_poruse,
        TEXT_Aktivované_výstupy = 417,
        TEXT_Nulování = 420,
        TEXT_Zadejte_potvrzovací_kód = 424,
        TEXT_Test_signalizace,
        TEXT_Zapnuto = 430,
        TEXT_Vypnuto,
        TEXT_Typ_papíru,
        TEXT_nepřetrzitý,
        TEXT_listy,
        TEXT_Levý_okraj,
        TEXT_Řádek_na_stránku,
        TEXT_Řádek_mezi_stránkami,
        TEXT_Listování_událostí = 439,
        TEXT_Hotovo = 445,
        TEXT_Chyba,
        TEXT_Výstupy,
        TEXT_Pozastaven_tisk,
        TEXT_Externí_přístupový_kód = 450,
        TEXT_Kód_pro_úroveň__2,
        TEXT_Kód_pro_úroveň__3 = 453,
        TEXT_Kód_pro_úroveň__4,
        TEXT_Testy,
        TEXT_Začátek_výpisu,
        TEXT_Konec_výpisu,
        TEXT_Verze_SW_a_HW,
        TEXT_Blikání_linkových_prvků,
        TEXT_Nastavení,
        TEXT_Verze_SW,
        TEXT_Verze_HW,
        TEXT_Linka,
        TEXT_Typ,
        TEXT_Zádné_adresy_nenalezeny = 468,
        TEXT_Nastavit_implicitní_formát_tisku = 470,
        TEXT_Autodetekce = 472,
        TEXT_Zařízení_vynulováno = 482,
        TEXT_Čekejte__prosím = 484,
        TEXT_EXIT = 487,
        TEXT_OK = 489,
        TEXT_VYPNOUT,
        TEXT_ZAPNOUT,
        TEXT_Porucha,
        TEXT_Siréna,
        TEXT_ZDP,
        TEXT_ZDP_zkouska,
        TEXT_Aktivovat_zkousku_ZDP,
        TEXT_Adresy_v_testu = 510,
        TEXT_Aktivní_vstupy,
        TEXT_Opt__komora,
        TEXT_Ion__komora,
        TEXT_Nahrávání_linkových_prvků = 518,
        TEXT_Kontrola_a_nahrání_slaveů,
        TEXT_Uzivatelská_funkce = 521,
        TEXT_vykonána,
        TEXT_Vlozte_papír_do_tiskárny = 524,
        TEXT_FONT2_HODNOTY_zařízení,
        TEXT_Napětí_vstupu,
        TEXT_Proud_akumulátoru,
        TEXT_Napětí_akumulátoru,
        TEXT_Napětí__M__RS485,
        TEXT_Napětí__P__RS485,
        TEXT_Napětí_nula_zem,
        TEXT_Zpráv_přijato,
        TEXT_Zpráv_odesláno,
        TEXT_Aktuální_rezim = 535,
        TEXT_Týdenní_plán,
        TEXT_poútstčtpásone = 546,
        TEXT_Stav = 551,
        TEXT_Rezim,
        TEXT_V_případě_ulození_se_smaze,
        TEXT_konfigurační_soubor_,
        /// <summary>
        /// From 556 this unbroken run counts up to TEXT_MHY_910 at 619, so 620 to 627 are unnamed
        /// before TEXT_Doba_nulování; adding a member inside the run would shift all the later
        /// ones.
        /// </summary>
        TEXT_Nenalezen_interaktivní_prvek = 556,
        TEXT_MHG_661,
        TEXT_MHG_261,
        TEXT_MHG_283,
        TEXT_MHG_161,
        TEXT_MHG_662,
        TEXT_MHG_262,
        TEXT_MHG_262i,
        TEXT_MHG_361,
        TEXT_MHG_383,
        TEXT_MHG_861,
        TEXT_MHG_664,
        TEXT_MHG_362,
        TEXT_MHG_862,
        TEXT_MHG_862i,
        TEXT_NDF_15,
        TEXT_MHY_921,
        TEXT_NDF_17,
        TEXT_MHY_922,
        TEXT_MHG_942,
        TEXT_MHG_943,
        TEXT_MHY_923,
        TEXT_MHY_924,
        TEXT_MHY_925in,
        TEXT_MHY_925out,
        TEXT_MHA142,
        TEXT_MHA145,
        TEXT_MHA184,
        TEXT_MHG_243,
        TEXT_MHG_162,
        TEXT_MHG_186,
        TEXT_MHY_419,
        TEXT_MHY_926in,
        TEXT_MHY_926out,
        TEXT_NDF_34,
        TEXT_NDF_35,
        TEXT_NDF_36,
        TEXT_NDF_37,
        TEXT_NDF_38,
        TEXT_NDF_39,
        TEXT_NDF_40,
        TEXT_NDF_41,
        TEXT_NDF_42,
        TEXT_NDF_43,
        TEXT_NDF_44,
        TEXT_NDF_45,
        TEXT_NDF_46,
        TEXT_NDF_47,
        TEXT_Smyčka_s_automatickými_hlásiči,
        TEXT_Smyčka_s_tlačítkovými_hlásiči,
        TEXT_MHY_416,
        TEXT_MHG_941,
        TEXT_MHG_141,
        TEXT_MHG_241,
        TEXT_MHG_341,
        TEXT_MHG_142,
        TEXT_MHG_242,
        TEXT_MHA_141,
        TEXT_MHA_143,
        TEXT_MHA_183,
        TEXT_MHA_144,
        TEXT_MHY_409,
        TEXT_MHY_909,
        TEXT_MHY_910,
        /// <summary>
        /// Explicit values here and below restart the count after gaps, so each name keeps its
        /// number even if earlier runs change.
        /// </summary>
        TEXT_Doba_nulování = 628,
        TEXT_Čas_aktivace_výstupu,

        TEXT_Klidový_stav_vstupu = 632,

        TEXT_Vypnutí_izolátoru = 634,

        TEXT_Změna_napětí_AKU = 636,
        TEXT_Vynulovat_počítadla_poplachů_ = 638,
        TEXT_okamzitá = 640,
        TEXT_velmi_rychlá,
        TEXT_rychlá,
        TEXT_zpomalená = 644,
        TEXT_pomalá,
        TEXT_velmi_pomalá,
        TEXT_extrémně_pomalá,
        TEXT_velmi_včasné,
        TEXT_včasné,
        TEXT_zrychlené,
        TEXT_opozděné = 652,
        TEXT_velmi_opozděné,
        TEXT_maximálně_opozděné,
        TEXT_zádné,
        TEXT_komunikace = 662,
        TEXT_Nesprávně_zadaná = 667,
        TEXT_sekvence_kláves,
        TEXT_teplota_měřená = 673,
        TEXT_ZAP = 678,
        TEXT_VYP,
        TEXT_deakt_ = 681,
        TEXT_aktiv_,
        TEXT_rozepnuto = 685,
        TEXT_sepnuto,
        TEXT_Ústředna_elektrické = 701,
        TEXT_pozární_signalizace,
        TEXT_Neobsazeno = 706,
        TEXT_NDEF_1,
        TEXT_Reléová_skříň_MHY_907,
        TEXT_Reléová_skříň_MHY_908,
        TEXT_NDEF_4,
        TEXT_NDEF_5,
        TEXT_Výstupní_jednotka_MHY_918,
        TEXT_Výstupní_jednotka_MHY_918A,
        TEXT_Obsluzné_pole_pozární_ochrany,
        TEXT_NDEF_9,
        TEXT_Vstupně_výstupní_prvek_925_8,
        TEXT_Vstupně_výstupní_prvek_925_4,
        TEXT_NDEF_12,
        TEXT_NDEF_13,
        TEXT_Zařízení_dálkového_přenosu,
        TEXT_Tablo_MHS_815,
        TEXT_Citlivost = 723,
        TEXT_Citlivost_mezní,
        TEXT_Předpoplach = 726,
        TEXT_Citlivost_předpopl_ = 728,
        TEXT_Rychlost_reakce,
        TEXT_Poplach_mezní = 731,
        TEXT_Zaprásení,
        TEXT_KOM_mód = 741,
        TEXT_Vstup_hlídaný,
        TEXT_Prodlouzený_impuls,
        TEXT_Čas_negace_vstupu,
        TEXT_Délka_impulsu,
        TEXT_Opak__nulování,
        TEXT_Vstup_1 = 748,
        TEXT_Vstup_2,
        TEXT_Výstup_hlídaný,
        TEXT_maximální = 756,
        TEXT_velmi_vysoká,
        TEXT_vysoká,
        TEXT_zvýsená,
        TEXT_normální,
        TEXT_snízená,
        TEXT_nízká,
        TEXT_velmi_nízká,
        TEXT_minimální,
        TEXT_kruhová,
        TEXT_jednoduchá,
        TEXT_Zpozděná_reakce,
        TEXT_Útlum,
        TEXT_Útlum_předpopl_,
        TEXT_Vynutit_kruhovou_linku_ = 772,
        TEXT_malá = 784,
        TEXT_velká,
        TEXT_TEP_maximální = 794,
        TEXT_TEP_diferenciální,
        TEXT_TEP_minimální,
        TEXT_TEP_strmost,
        TEXT_TEP_předpoplach,
        TEXT_Ukončit_tisk_protokolu,
        TEXT_Kontrola_typu_linkových_prvků,
        TEXT_Událost_adresa_do_z_testu = 802,
        TEXT_Zakázat_mód_12_na_linkách = 806,
        TEXT_Filtrovat_poruchy,
        TEXT_Napětí_12V_linky = 809,
        TEXT_Neinteraktivní_linkový_prvek = 811,
        TEXT_Napětí_smyčky = 816,
        TEXT_Napětí_RC_smyčky,
        TEXT_Nastavení_filtru_poplachů = 821,
        TEXT_Nastavení_filtru_poruch,
        TEXT_Zdroj_5V,
        TEXT_Zdroj_12V,
        /// <summary>
        /// From 826 the last implicit run goes without a gap to TEXT_FONT2_KRUHOVÁ at 899.
        /// </summary>
        TEXT_ULOZ = 826,
        TEXT_ZRUS,
        TEXT_HR,
        TEXT_Ústředna_typu_Blackbox,
        TEXT_Pouzity_dva_zdroje,
        TEXT_Nouzové_nahrání_modulů,
        TEXT_Zakázána_komprese_dat,
        TEXT_Napětí_zdroje,
        TEXT_Napětí_baterie_3V,
        TEXT_Pozární_ovládání,
        TEXT_Blokováno,
        TEXT_Externí_konfigurace,
        TEXT_Tuto_adresu_nelze_vypnout,
        TEXT_Vzdy_událost_ztráta_adresy,
        TEXT_Rozdíl_napětí,
        TEXT_Ovládání_blokováno,
        TEXT_STAV,
        TEXT_NASTAVENÍ,
        TEXT_Vlozen_nový_papír,
        TEXT_Přenos_událostí_do_PC,
        TEXT_Zádný_modul,
        TEXT_Linkový_modul,
        TEXT_Vstupně_výstupní_modul,
        TEXT_Smyčkový_modul,
        TEXT_DM_NDEF_4,
        TEXT_DM_NDEF_5,
        TEXT_DM_NDEF_6,
        TEXT_DM_NDEF_7,
        TEXT_DM_NDEF_8,
        TEXT_DM_NDEF_9,
        TEXT_Modul_periferií_2,
        TEXT_Modul_periferií_1,
        TEXT_Masterový_modul,
        TEXT_DM_NDEF_13,
        TEXT_DM_NDEF_14,
        TEXT_Slaveový_modul,
        TEXT_Adresy_modulu_nelze_detekovat,
        TEXT_Hromadný_test_výstupů,
        TEXT_Vynutit_USB_komunikaci_s_PC,
        TEXT_Interní_tiskárna,
        TEXT_Slot,
        TEXT_adresou,
        TEXT_Subsystém,
        TEXT____,
        TEXT_FONT2_POP_,
        TEXT_FONT2_POR_,
        TEXT_FONT2_VYP_,
        TEXT_FONT2_VYST_,
        TEXT_FONT2_ESC,
        TEXT_FONT2_OK,
        TEXT_FONT2_ULOZ,
        TEXT_FONT2_VYP,
        TEXT_FONT2_ZAP,
        TEXT_FONT2_VYP_HR,
        TEXT_FONT2_ZAP_HR,
        TEXT_FONT2_MENU,
        TEXT_FONT2_ZRUS,
        TEXT_FONT2_HELP,
        TEXT_FONT2_VYP_ZAP,
        TEXT_FONT2_EDIT,
        TEXT_FONT2_DEN,
        TEXT_FONT2_NOC,
        TEXT_Adresa_masteru,
        TEXT_Tablo_elektrické,
        TEXT_Autodetekce_adres,
        TEXT_Autodetekce_typů,
        TEXT_Bezpečně_odpojit_SD_kartu,
        TEXT_Start_linkových_modulů,
        TEXT_Cyklus,
        TEXT_Opakování,
        TEXT_FONT2_PRI,
        TEXT_FONT2_SEK,
        TEXT_FONT2_JEDNODUCHÁ,
        TEXT_FONT2_KRUHOVÁ,
        /// <summary>
        /// 0xFFFF is 65535, far above every other member, so it cannot collide with a text number.
        /// </summary>
        TEXT_NO_TEXT = 0xFFFF
    }
}  // namespace Talvavio
