/*
 * Exposes each localized text as a read-only property for XAML bindings and code-set labels on
 * LocalizationData. Each getter looks up its TEXT row in the current language on every read and
 * stores nothing. When the language changes, ClearLocalizationCache raises one empty-name
 * PropertyChanged, and every property here returns the new text. The tile properties pair a text
 * with a brush for the classic view.
 */
using System;
using System.Windows.Media;

namespace Talvavio
{
    /// <summary>
    /// Texts that the window and the pages bind and label, each a row of Texts.Text in the current language.
    /// </summary>
    public partial class LocalizationData
    {
        // RemoteDisplayWindow
        public string Klasické_zobrazení => GetLocalizedText(TEXT.Klasické_zobrazení);
        /// <summary>
        /// A property name need not match its row; the binding uses the property name, while the
        /// text comes from the TEXT value passed.
        /// </summary>
        public string Profily => GetLocalizedText(TEXT.Profily);
        public string Události => GetLocalizedText(TEXT.Události);
        public string Log => GetLocalizedText(TEXT.Log);
        public string O_aplikaci => GetLocalizedText(TEXT.O_aplikaci);
        public string Aktualizovat => GetLocalizedText(TEXT.Aktualizovat);
        public string Stáhnout_události => GetLocalizedText(TEXT.Stáhnout_události);
        public string Kopírovat_do_schránky => GetLocalizedText(TEXT.Kopírovat_do_schránky);
        public string Nekompatibilní_verze => GetLocalizedText(TEXT.Nekompatibilní_verze);
        public string Spojení_přerušeno => GetLocalizedText(TEXT.Spojení_přerušeno);

        // AboutPageRD
        public string Zásady_ochrany_soukromí => GetLocalizedText(TEXT.Zásady_ochrany_soukromí);
        public string Jazyk => GetLocalizedText(TEXT.Jazyk);
        /// <summary>
        /// This property reads the Světlý_režim row and the next one reads the Tmavý_režim row,
        /// under different property names.
        /// </summary>
        public string Jasné_schéma_barev => GetLocalizedText(TEXT.Světlý_režim);
        public string Tmavé_schéma_barev => GetLocalizedText(TEXT.Tmavý_režim);

        // ProfilesPageRD
        public string Edit_Profile => GetLocalizedText(TEXT.Nastavení_profilu);
        public string Smazat_Profile => GetLocalizedText(TEXT.Smazat_profil);
        public string Add_Profile => GetLocalizedText(TEXT.Přidat_profil);

        // SettingsPageRD
        public string IP_Adresa => GetLocalizedText(TEXT.IP_adresa_Doménové_jméno);
        /// <summary>
        /// Each read fetches the text again rather than returning a stored string, which is what
        /// lets a language change take effect.
        /// </summary>
        public string Port => GetLocalizedText(TEXT.Port);
        public string Typp_Spojeni => GetLocalizedText(TEXT.Typ_spojení);
        public string Pripojit => GetLocalizedText(TEXT.Připojit);
        /// <summary>
        /// This reads the same Typ_spojení row as Typp_Spojeni, so both show the same text.
        /// </summary>
        public string Vybrat_COM => GetLocalizedText(TEXT.Typ_spojení);
        /// <summary>
        /// This reads the Externí_přístupový_kód row, while Prenos_Heslo reads the Párovací_klíč
        /// row.
        /// </summary>
        public string Prenos_Heslo_ => GetLocalizedText(TEXT.Externí_přístupový_kód);
        public string Prenos_Heslo => GetLocalizedText(TEXT.Párovací_klíč);

        // LED labels of the classic view
        public string POŽÁR => GetLocalizedText(TEXT.POŽÁR);
        public string PROVOZ => GetLocalizedText(TEXT.PROVOZ);
        public string VYPNUTO => GetLocalizedText(TEXT.VYPNUTO);
        public string TEST => GetLocalizedText(TEXT.TEST);
        public string PORUCHA => GetLocalizedText(TEXT.PORUCHA);
        public string SYSTÉMOVÁ => GetLocalizedText(TEXT.SYSTÉMOVÁ);

        // Tiles of the classic view: the label and the tile's colour
        private static readonly Brush TileBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x5F, 0x00));
        /// <summary>
        /// Each read creates a new Tuple, with Item1 as the localized label and Item2 as the brush;
        /// all tiles but Danger share the one TileBrush.
        /// </summary>
        public Tuple<string, Brush> SystemError => Tile(TEXT.Systémová_porucha, TileBrush);
        public Tuple<string, Brush> BusError => Tile(TEXT.Porucha_sběrnice, TileBrush);
        public Tuple<string, Brush> ExternalBell => Tile(TEXT.Externí_siréna, TileBrush);
        /// <summary>
        /// Danger alone is drawn with the standard red brush.
        /// </summary>
        public Tuple<string, Brush> Danger => Tile(TEXT.Nebezpečí, Brushes.Red);
        public Tuple<string, Brush> Error => Tile(TEXT.Chyba, TileBrush);
        public Tuple<string, Brush> Test => Tile(TEXT.Zkouška, TileBrush);
        public Tuple<string, Brush> Fault => Tile(TEXT.Obecná_porucha, TileBrush);
        public Tuple<string, Brush> SupervisionError => Tile(TEXT.Porucha_dohledu, TileBrush);
        public Tuple<string, Brush> PropFault => Tile(TEXT.Porucha_propojení, TileBrush);
        public string HelpText => GetLocalizedText(TEXT.Nápověda_klávesnice);

        /// <summary>
        /// The text is localized at call time while the brush is passed through unchanged.
        /// </summary>
        private static Tuple<string, Brush> Tile(TEXT text, Brush brush)
        {
            return Tuple.Create(GetLocalizedText(text), brush);
        }

        // EulaPageRD
        public string EULA => GetLocalizedText(TEXT.EULA);
        public string Přijmout => GetLocalizedText(TEXT.Přijmout);
        public string Odmítnout => GetLocalizedText(TEXT.Odmítnout);

        // Profile settings
        public string Jméno_profilu => GetLocalizedText(TEXT.Jméno_profilu);
        /// <summary>
        /// This uses the same row as Prenos_Heslo_, so both labels always match.
        /// </summary>
        public string Externí_přístupový_kód => GetLocalizedText(TEXT.Externí_přístupový_kód);
        public string Párovací_klíč => GetLocalizedText(TEXT.Párovací_klíč);

        // Profile list headers and states
        public string Stav => GetLocalizedText(TEXT.Stav);
        /// <summary>
        /// These column headers follow the language like the other properties, since each is looked
        /// up again on every read.
        /// </summary>
        public string Poplach => GetLocalizedText(TEXT.Poplach);
        public string Porucha => GetLocalizedText(TEXT.Porucha);
        public string Vypnutí => GetLocalizedText(TEXT.Vypnutí);
        public string Výstupy => GetLocalizedText(TEXT.Výstupy);
        public string Testy => GetLocalizedText(TEXT.Testy);
    }
}
