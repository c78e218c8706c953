/*
 * Holds every user-facing string of the application in a static two-dimensional table. The row is
 * the message number, and the column is the language in the order Czech, English, Slovak,
 * Hungarian. A caller reads an entry as Text[number, language]. The table has 135 rows (0 to 134)
 * and 4 columns, and any index outside that range throws IndexOutOfRangeException. Row 0 is a
 * generic "no text" message, and the last row holds only empty strings. Row 70 puts the same Czech
 * agreement text into all four columns, so every language shows that agreement in Czech.
 */
namespace Talvavio
{
  /// <summary>
  /// statické texty textů
  /// </summary>
  public static class Texts
  {
    /// <summary>
    /// Holds the end-user licence agreement in Czech, built from concatenated literals with CRLF
    /// line breaks between paragraphs. The field has no access modifier, so it is private, and it
    /// is reached only through row 70 of Text. It must stay declared above Text because static
    /// field initializers run in textual order. If it were moved below, Text would be built while
    /// this field is still null, and all four columns of row 70 would hold null instead of the
    /// agreement.
    /// </summary>
    static string EulaVzdálenéZobrazeníCz =
"LICENČNÍ SMLOUVA S KONCOVÝM UŽIVATELEM \r\n" +
"Pro aplikaci WelraLia\r\n" +
"Naposledy aktualizováno: 12.2.2019\r\n" +
"\r\n" +
"DŮLEŽITÉ – ČTĚTE POZORNĚ: Používání této aplikace (jak je definována níže) se řídí ustanoveními této Licenční smlouvy s koncovým uživatelem. Pokud s podmínkami této smlouvy souhlasíte, klikněte prosím níže na tlačítko „Přijmout“. Pokud s podmínkami této smlouvy nesouhlasíte, klikněte prosím níže na tlačítko „Odmítnout“ a tuto aplikaci okamžitě odinstalujte ze svého zařízení.\r\n" +
"Tato licenční smlouva s koncovým uživatelem („EULA“) je právním ujednáním mezi vámi (fyzickou nebo právnickou osobou) a společností TALVAVIO Vzorov s.r.o. jako poskytovatelem licence („poskytovatel licence“ nebo „TALVAVIO“) k aplikaci „WelraLia“ („aplikace“), která zajišťuje vzdálené připojení k ústřednám MHU 116, MHU 117. Použití slova „vy“ nebo „váš“ v tomto dokumentu znamená fyzickou osobu nebo jediný podnikatelský subjekt, kterým byla udělena licence podle této smlouvy EULA. Používání aplikace se řídí ustanoveními této smlouvy EULA.\r\n" +
"Přijetím této smlouvy EULA nebo použitím aplikace potvrzujete, že jste si přečetli všechna ustanovení této smlouvy, že jste jim porozuměli a že je budete dodržovat, a to včetně následujících dokumentů: (I) tato smlouva EULA; (II) licence třetích stran pro použití softwaru třetích stran, který může být použit v dále uvedené aplikaci.\r\n" +
"Dále potvrzujete, že jste podle právního řádu vaší země dosáhli plnoletosti a jste způsobilí přijmout podmínky této smlouvy EULA. Pokud nesouhlasíte se všemi ustanoveními a podmínkami této smlouvy a/nebo nejste způsobilí jménem vaší společnosti přijmout podmínky této smlouvy EULA, aplikaci neinstalujte nebo ji nepoužívejte.\r\n" +
"\r\n" +
"1. Mobilní aplikace \r\n" +
"Používá-li se v této smlouvě EULA výraz „aplikace“, vztahuje se na softwarovou aplikaci nabízenou společností TALVAVIO pod obchodním názvem „WelraLia“.\r\n" +
"\r\n" +
"2. Udělení licence \r\n" +
"Společnost TALVAVIO vám uděluje osobní, odvolatelné, nevýhradní, nepřenosné, omezené právo stáhnout, nainstalovat a používat aplikaci v zařízení, které používáte, a přistupovat k této aplikaci a používat ji na takovém zařízení striktně v souladu s ustanoveními a podmínkami této smlouvy EULA. Tato smlouva EULA se vztahuje rovněž na aktualizace nebo doplňky k původní aplikaci poskytované společností TALVAVIO, pokud by tyto aktualizace nebo doplňky byly poskytnuty. \r\n" +
"\r\n" +
"3. Omezení \r\n" +
"Nejste oprávněni: (I) dekompilovat zdrojový kód, provádět jeho zpětnou analýzu, rozebírat ho nebo se ho pokoušet odvodit nebo aplikaci dešifrovat; (II) provádět jakoukoli změnu, úpravu, zdokonalení, vylepšení, překlad nebo odvozeninu z aplikace; (III) porušit jakékoli platné zákony, pravidla nebo předpisy v souvislosti s vaším přístupem k aplikaci nebo s jejím používáním; (IV) odstranit, pozměnit nebo zakrýt licenční prohlášení (včetně jakéhokoli licenčního prohlášení o autorských právech nebo ochranné známce) společnosti TALVAVIO. \r\n" +
"\r\n" +
"4. Výhrada práv\r\n" +
"Společnost TALVAVIO a poskytovatelé licencí si vyhrazují všechna práva, která vám nebyla výslovně udělena v této smlouvě EULA.\r\n" +
"\r\n" +
"5. Doba trvání\r\n" +
"Tato smlouva EULA je platná od prvního dne, kdy potvrdíte souhlas s touto smlouvou EULA nebo jinak použijete aplikaci. Aniž jsou dotčena jiná práva jakéhokoli „poskytovatele“ (jak je definováno v části 6 níže) nebo jak je jinak uvedeno v tomto dokumentu, tato smlouva EULA končí bez upozornění, pokud nedodržíte jakékoliv ustanovení nebo podmínku této smlouvy EULA. S touto podmínkou souhlasíte a přijímáte ji. V takovém případě musíte okamžitě zničit všechny kopie aplikace, všechny související materiály a všechny jejich součásti. Tuto smlouvu EULA můžete ukončit odstraněním aplikace z vašeho zařízení.\r\n" +
"\r\n" +
"6. Vyloučení odpovědnosti\r\n" +
"6.1 Aplikace je poskytována „tak, jak je“ bez jakýchkoli výslovně nebo mlčky poskytnutých záruk nebo podmínek včetně záruk a podmínek obchodovatelnosti a vhodnosti pro určitý účel. Veškeré riziko kvality a výkonu aplikace nesete vy. V případě, že aplikace vykazuje vadu, berete na sebe všechny náklady způsobených škod. \r\n" +
"6.2 Společnost TALVAVIO nezaručuje, že aplikace bude (I) splňovat vaše požadavky nebo, že provoz aplikace bude nepřerušený nebo bezchybný; anebo (II) bude kompatibilní nebo interoperabilní s vaším zařízením nebo jakýmkoli jiným druhem hardwaru, softwaru, vybavení nebo se zařízením instalovaným nebo použitým v souvislosti s vaším zařízením. Dále berete na vědomí, že problémy s kompatibilitou a interoperabilitou mohou způsobit snížení výkonu vašeho zařízení nebo jeho ztrátu a mohou mít za následek trvalé poškození vašeho zařízení, ztrátu dat uložených na vašem zařízení a poškození softwaru a souboru uložených na vašem zařízení. Berete na vědomí a souhlasíte, že žádný poskytovatel (včetně poskytovatelů vysílacích služeb nebo telekomunikačních operátorů) nenese odpovědnost za jakékoli ztráty, které by vyplývaly z problému kompatibility nebo interoperability.\r\n" +
"6.3 V největším rozsahu povoleném příslušným zákonem žádný poskytovatel neposkytuje záruky, že jakýkoli obsah, který snad uchováváte v aplikaci nebo k němuž jejím prostřednictvím přistupujete, nemůže být v souladu s podmínkami této smlouvy EULA ovlivněn nechtěným poškozením, zkreslením, ztrátou, útokem, virem, rušením, útokem hackerů, narušením zabezpečení nebo odstraněním, a žádný poskytovatel nenese odpovědnost za to, že taková poškození, zkreslení, ztráta, útok, virus, rušení, útok hackerů, narušení zabezpečení nebo odstranění nastane.\r\n" +
"6.4 Jakýkoli materiál uložený a přenášený z vašeho zařízení nebo jinak získaný používáním aplikace je přístupný podle vašeho vlastního uvážení a na vaše riziko a pouze vy budete odpovědní za jakékoli škody na vašem zařízení nebo za ztrátu dat, ke kterým dojde v důsledku vašeho používání aplikace. Dále berete na vědomí, že aplikace není určena ani není vhodná k použití ve všech situacích nebo prostředích, v nichž dochází k rušení nebo časovým prodlevám nebo chybám nebo nepřesnostem v obsahu, údajích nebo informacích poskytovaných prostřednictvím aplikace, a v nichž je to zakázáno zákonem nebo nařízením.\r\n" +
"\r\n" +
"7. Vzdání se odpovědnosti za škodu\r\n" +
"7.1 Poskytovatel nebude v žádném případě odpovědný za škodu včetně ztráty obchodních nebo osobních zisků, ztráty obchodních informací nebo osobních údajů, přerušení podnikání nebo náhradu škody, za náhodnou nebo následnou škodu, sankční náhradu škody, škodu zvláštní nebo exemplární povahy, které vyplývají z používání aplikace nebo nemožnosti ji používat, i kdyby kterýkoli poskytovatel nebo všichni poskytovatelé byli upozorněni na možnost takových škod, včetně škod vyplývajících z následujících situací: (I) neautorizovaný přístup k vašemu přenosu, datům, obsahu vytvořeného uživatelem nebo k vašemu zařízení, či jejich změna; (II) odstranění nebo poškození při ukládání a/nebo odesílání nebo přijímání vašich přenosů, dat, obsahu vytvořeného uživatelem nebo vašeho zařízení vyplývající z vašeho použití aplikace; (III) prohlášení nebo jednání jakékoli třetí strany vyplývající z vašeho používání aplikace včetně vašeho přístupu ke službám třetích stran; nebo (IV) jakékoli jiné záležitosti týkající se aplikace.\r\n" +
"7.2 souhlasíte s tím, že přebíráte jakoukoli odpovědnost za dosažení zamýšleného výsledku   a za instalaci, používání a výsledky získané pomocí aplikace.\r\n" +
"\r\n" +
"8. Rozhodné právo / Omezení exportu / Soulad s právními předpisy\r\n" +
"Tato smlouva EULA se řídí právními předpisy České Republiky.\r\n" +
"Tímto potvrzujete, že nebudete sami ani přes prostředníka vyvážet, reexportovat, převážet plavidlem nebo přenášet aplikaci nebo její část nebo související informace, média nebo aplikaci v rozporu se všemi platnými zákony a nařízeními o kontrole vývozu, včetně zákona USA o správě vývozu z roku 1979 a včetně veškerých platných národních nebo evropských zákonu a nařízení v platném znění a prováděcích předpisů, pokud se týkají činností, které mají být prováděny podle této smlouvy.\r\n" +
"Prohlašujete a zaručujete, že se (I) nenacházíte v zemi, která podléhá příslušnému vládnímu embargu nebo která byla označena vládami příslušných zemí jako země „sponzorující teroristy“ nebo (II) nejste na seznamech vlády USA týkajících se zakázaných nebo omezených stran včetně seznamu zvláštních státních příslušníků odboru ministerstva financí nebo seznamu osob nebo seznamu ministerstva obchodu USA ohledně nežádoucích osob.\r\n" +
"\r\n" +
"9. Další uživatelská pravidla, omezení, povinnosti, práva a licenční prohlášení týkající se mobilní aplikace\r\n" +
"Berete na vědomí, že tato smlouva EULA je uzavřena pouze mezi vámi a společností TALVAVIO, nikoliv společností Google, Apple, Microsoft. \r\n" +
"\r\n" +
"10. Náhrada škody\r\n" +
"10.1 Souhlasíte s tím, že nahradíte jakoukoli škodu a zajistíte, že každý poskytovatel a jeho příslušní úředníci, ředitelé, zástupci a zaměstnanci nebudou poškozeni žádnými nároky ani žalobami včetně všech ztrát, závazků, nároků, požadavků, škod, nákladů nebo výdajů, vyplývajících ze soudních řízení, rozsudku, vyznamenání, výkonu rozhodnutí a zástavních práv, a to včetně nákladů na právní zastoupení a nákladů, ať již podaných třetími osobami nebo jinak, z důvodů nebo vyplývající z: (I) vašeho porušení jakéhokoli požadavku, záruky, úmluvy nebo závazku uvedeného v této smlouvě EULA (nebo jakéhokoli jiného porušení vaší dohody se společností TALVAVIO na základě této smlouvy EULA); (II) jakýchkoli informací, obsahu vytvořeného uživatelem nebo jiného přenášeného materiálu odeslaného nebo poskytnutého prostřednictvím vašeho zařízení; nebo (III) vašeho porušení jakéhokoli zákona nebo vašeho porušení práv třetí strany včetně porušení jakýchkoli práv duševního vlastnictví nebo jiného práva jakékoli osoby nebo subjektu.\r\n" +
"10.2 Povinnosti nahradit škodu uvedenou výše v bodě 10.1 jsou platné i po jakémkoli ukončení této smlouvy EULA.\r\n" +
"\r\n" +
"11. Podmínky pro použití softwaru třetích stran; licenční prohlášení\r\n" +
"11.1 Některé části aplikace mohou využívat nebo obsahovat software třetích stran, na který se vztahují podmínky licence s otevřeným zdrojovým kódem a/nebo licenční podmínky třetích stran („software třetích stran“). Berete na vědomí a souhlasíte s tím, že vaše právo používat tento software třetích stran jako součást nebo v souvislosti s jakoukoli aplikací podléhá ustanovením a podmínkám licence s otevřeným zdrojovým kódem a/nebo licence třetí strany platné pro tento software, a to včetně veškerých platných potvrzení, licenčních podmínek a vyloučení odpovědnosti obsažených v nich. V případě rozporu mezi podmínkami této smlouvy EULA a podmínkami licencí s otevřeným zdrojovým kódem nebo licencí třetích stran, pokud jde o vaše používání softwaru třetí strany, budou mít přednost podmínky licence s otevřeným zdrojovým kódem a/nebo licence třetí strany.\r\n" +
"11.2 Části aplikace jsou poskytovány s licenčním prohlášením a licencí s otevřeným zdrojovým kódem od těchto komunit a třetích stran, které se vztahují na použití těchto částí, a licence udělené podle této smlouvy EULA nemění žádná práva a povinnosti, které můžete mít v rámci takových licencí s otevřeným zdrojovým kódem, nicméně odmítnutí záruky a ustanovení o omezení odpovědnosti v této smlouvě EULA se bude vztahovat na všechny prvky aplikace.\r\n" +
"\r\n" +
"TALVAVIO Vzorov s.r.o.\r\n" +
"Vzorová 1\r\n" +
"000 00\r\n" +
"Vzorov\r\n";


    /// <summary>
    /// Texty textů.
    /// Indexy: čislo textu, CZ,EN,SK,HU jazyk.
    /// </summary>
    public static string[,] Text = new string[,]{
      { "Text není zadán.", "No text", "Text není zadán.", "Text nincs megadva." }, // 0
      { "POŽÁR", "FIRE ALARM", "POŽIAR", "TŰZJELZÉS" }, // 1
      { "PROVOZ", "POWER", "NAPÁJANIE", "TÁPELLÁTÁS"}, // 2
      { "VYPNUTO", "DISABLED", "VYPNUTÉ", "KIKAPCSOLÁS" }, // 3
      { "TEST", "TEST", "TEST", "TESZT" }, // 4
      { "PORUCHA", "FAULT", "PORUCHA", "HIBA"}, // 5
      { "SYSTÉMOVÁ", "SYSTEM", "SYSTÉMOVÁ", "RENDSZER"}, // 6
      { "Log", "Log", "Log", "Eseménytár" }, // 7
      { "Připojit", "Connect", "Pripojiť", "Csatlakozás" }, // 8
      { "Odpojit", "Disconnect", "Odpojiť", "Lecsatlakozás" }, // 9
      { "RS485", "RS485", "RS485", "485" }, // 10
      { "Spojení přerušeno", "Connection terminated", "Spojenie prerušené", "A kapcsolat megszakadt" }, // 11
      { "Kopírovat do schránky", "Copy to clipboard", "Kopírovanie do schránky", "Másolás a vágólapra" }, // 12
      { "Stáhnout události", "Download events", "Stiahnuť udalosti", "Esemény letöltés" }, // 13
      { "Datum a čas", "Date and time", "Dátum a čas", "Dátum és idő" }, // 14
      { "Adresa", "Address", "Adresa", "Cím" }, // 15
      { "Událost", "Event", "Udalosť", "Event" }, // 16
      { "Uživatelský text", "User text", "Užívateľský text", "Felhasználói szöveg" }, // 17
      { "Typ", "Type", "Typ", "Típus" }, // 18
      { "Vstup/výstup", "Input/Output","Vstup/výstup","Input / Output" }, // 19
      { "Test", "Test", "Test", "Teszt" }, // 20
      { "Vypnutí", "Disabled", "Vypnutie", "Ki" }, // 21
      { "Ostatní", "Other", "Ostatné", "Egyéb" }, // 22
      { "Poplach", "Alarm", "Poplach", "Riasztás" }, // 23
      { "Porucha", "Fault", "Porucha", "Hiba" }, // 24
      { "Neplatná data", "Invalid data", "Neplatné údaje", "Érvénytelen adatok" }, // 25
      { "Služba Talvavio service spuštěna", "Talvavio service started", "Služba Talvavio service beží", "Service talvavio szolgáltatás fut" }, // 26
      { "Chyba přehrávání zvuku", "Sound error", "Chyba prehrávania zvuku", "Error audio lejátszás" }, // 27
      { "Neznámá zpráva", "Unknown message", "Neznáma správa", "Ismeretlen üzenet" }, // 28
      { "Port uzavřen", "Port closed", "Port zatvorený", "Port zárva" }, // 29
      { "Port otevřen", "Port opened", "Port otvorený", "Megnyílt Port" }, // 30
      { "Port nelze otevřít", "Cannot open port", "Nepodarilo sa otvoriť port", "Nem lehet megnyitni a port" }, // 31
      { "Chyba čtení dat", "Error reading data", "Chyba pri čítaní dát", "Hiba az adatok olvasásakor" }, // 32
      { "Spojení navázáno", "Connected", "Spojenie nadviazané", "A kapcsolat létrejött" }, // 33
      { "Chyba zápisu dat na port", "Error writing data", "Chyba pri zapisovaní údajov na port", "Írási hiba adatot a port" }, // 34
      { "Spojení ukončeno", "Connection lost", "Spojenie ukončené", "Kapcsolat megszűnik" }, // 35
      { "Filtry", "Filters", "Filtre", "Filter" }, // 36
      { "Události", "Events", "Udalosti", "Események" }, // 37
      { "Verze", "Version", "Verzia", "Változat" }, // 38
      { "Nekompatibilní verze", "Incompatible version", "Nekompatibilná verzia", "Nem kompatibilis verziója" }, // 39
      { "LAN", "LAN", "LAN", "LAN" }, // 40
      { "Neplatný externí přístupový kód nebo není povolený vzdálený přístup", "Invalid external acces code or remote connection not allowed", "Neplatný externý prístupový kód alebo vzdialený prístup nie je povolený", "Érvénytelen külső hozzáférési kódot, vagy a távoli hozzáférést nem engedélyezett" }, // 41
      { "Externí přístupový kód", "External access code", "Externý prístupový kód", "Külső hozzáférési kód" }, // 42
      { "SSL přímo", "SSL direct", "SSL priamo", "SSL közvetlenül" }, // 43
      { "SSL server", "SSL server", "SSL server", "SSL server" }, // 44
      { "Chyba SSL", "SSL error", "Chyba SSL", "SSL hiba" }, // 45
      { "Čekání na připojení klienta na portu", "Waiting for a client to connect on port", "Čakanie na pripojenie klienta na porte", "Várakozás klienskapcsolatokat porton" }, // 46
      { "Klient žádá o připojení", "Client requests connection", "Klient žiada o pripojenie", "Ügyfél kéri kapcsolat" }, // 47
      { "Spárováno", "Paired", "Spárované", "Párosítás" }, // 48
      { "Požadavek na spárování", "Pairing request", "Požiadavka na spárovanie", "Request for párosítás" }, // 49
      { "Typ spojení", "Connection type", "Spojenie", "Kapcsolat típusa" }, // 50
      { "Párovací klíč", "Pairing key", "Párovací kľúč", "Párosítás gomb" }, // 51
      { "SSL certifikát", "SSL certificate", "SSL certifikát", "SSL tanúsítvány" }, // 52
      { "Autentizace jména serveru", "Authentication of server name", "Autentizácia mená servera", "Name Server Authentication" }, // 53
      { "Importováno", "Imported", "Importovaný", "Importált" }, // 54
      { "Heslo privátního klíče", "Private key password", "Heslo privátneho kľúča", "Jelszó privát kulcs" }, // 55
      { "IP adresa / Doménové jméno", "IP address / Domain name", "IP adresa / Doménové meno", "IP cím / tartománynév" }, // 56
      { "Port", "Port", "Port", "Port" }, // 57
      { "Párovací klíč už je použit", "Pairing key already in use", "Párovací kľúč už je použitý", "Párosítás gomb már használatban" }, // 58
      { "Nejsou připojeny reproduktory ani sluchátka", "No speakers or headphones are connected", "Nie sú pripojené reproduktory ani slúchadlá", "Nem csatlakozik hangszórók vagy fejhallgató" }, // 59
      { "Použité knihovny", "Used libraries", "Použité knižnice", "Használt könyvtárak" }, // 60
      { "Zásady ochrany soukromí", "Privacy policy", "Zásady ochrany súkromia", "Adatvédelmi irányelvek" }, // 61
      { "https://www.talvavio.example/welralia-cz", "https://www.talvavio.example/welralia-en", "https://www.talvavio.example/welralia-sk", "https://www.talvavio.example/welralia-en" }, // 62
      { "Neplatný párovací klíč", "Invalid pairing key", "Neplatný párovací kľúč", "Érvénytelen párosítási kulcs" }, // 63
      { "Jméno profilu", "Profile name", "Meno profilu", "Profil neve" }, // 64
      { "Uložit profil", "Save profile", "Uložiť profil", "Profil mentése" }, // 65
      { "Načíst profil", "Load profile", "Načítať profil", "Betöltési profil" }, // 66
      { "Smazat profil", "Delete profile", "Odstrániť profil", "Profil törlése" }, // 67
      { "Přijmout", "Accept", "Prijať", "Elfogadás"}, // 68
      { "Odmítnout", "Refuse", "Odmietnuť", "Elutasítása"}, // 69
      { EulaVzdálenéZobrazeníCz, EulaVzdálenéZobrazeníCz, EulaVzdálenéZobrazeníCz, EulaVzdálenéZobrazeníCz}, // 70
      { "Nastavení", "Setup", "Nastavenie", "Beállítások"}, // 71
      { "Nepoužívat", "Do not use", "Nepoužívať", "Ne használd" }, // 72
      { "Linkový modul", "Line Module", "Linkový modul", "Line modul" }, // 73
      { "Vstupně výstupní modul", "Input Output Module", "Vstupno výstupný modul", "Bemenet Kimenet modul" }, // 74
      { "Smyčkový modul", "Loop module", "Slučkový modul", "Hurok modul" }, // 75
      { "Modul periferií 2", "Peripheral Module 2", "Modul periférií 2", "Periféria modul 2" }, // 76
      { "Modul periferií 1", "Peripheral Module 1", "Modul periférií 1", "Peripheral Modul 1" }, // 77
      { "Masterový modul", "Master Module", "Masterový modul", "Fő modul " }, // 78
      { "Slaveový modul", "Slave Module", "Slaveový modul", "Rabszolga modul" }, // 79
      { "Modul skupin", "Group Module", "Modul skupín", "Modul csoportok" }, // 80
      { "Modul zařízení", "Device Module", "Modul zariadenie", "Berendezés modul" }, // 81
      { "Systémový modul", "System Module", "Systémový modul", "Rendszer modul" }, // 82
      { "Displejový modul", "Display Module", "Displejový modul", "Display modul" }, // 83
      { "Napájecí modul", "Power Module", "Napájacie modul", "Power modul" }, // 84
      { "Skupina", "Group", "Skupina", "Group" }, // 85
      { "Linkový prvek", "Linear element", "Linkový prvok", "Line elem" }, // 86
      { "Systémová adresa", "System Address", "Systémová adresa", "System cím" }, // 87
      { "Vstup", "Input", "Vstup", "Bemenet"}, // 88
      { "Výstup", "Output", "Výstup", "Kimenet" }, // 89
      { "Slave", "Slave", "Slave", "Rabszolga" }, // 90
      { "Master", "Master", "Master", "Fő" }, // 91
      { "Uživatelská funkce", "User Functions", "Užívateľská funkcie", "Egyéni beállítás" }, // 92
      { "Linka", "Addressable loop", "Linka", "Vonal" }, // 93
      { "Smyčka", "Conventional loop", "Slučka", "Hurok" }, // 94
      { "Nadstavba", "Superstructure", "Nadstavba", "Felépítmény" }, // 95
      { "ZDP", "ZDP", "ZDP", "ITA" }, // 96
      { "OPPO", "OPPO", "OPPO", "OPPO" }, // 97
      { "Vzdálené zobrazení", "Remote View", "Vzdialené zobrazenie", "Távoli nézet" }, // 98
      { "Ethernet", "Ethernet", "Ethernet", "Ethernet" }, // 99
      { "LTE/GSM modul", "LTE/GSM modul", "LTE/GSM modul", "LTE / GSM modul" }, // 100
      { "Telefonní číslo", "Telephone number", "Telefónne číslo", "Telefonszám" }, // 101
      { "Žádné zařízení", "No device", "Žiadne zariadenie", "Nincs készülék"}, // 102
      { "Seznam profilů", "List of profiles", "Zoznam profilov", "Profilok listája" }, // 103
      { "Výstupy", "Outputs", "Výstupy", "Kimenetek" }, // 104
      { "Testy", "Tests", "Testy", "Tesztek" }, // 105
      { "Aktualizovat", "Refresh", "Aktualizovať", "Frissítés" }, // 106
      { "Stav", "State", "Stav", "Állapot" }, // 107
      { "Modbus", "Modbus", "Modbus", "Modbus" }, // 108
      { "Email", "Email", "Email", "Email" }, // 109
      { "Klasické zobrazení", "Classic view", "Klasické zobrazenie", "Klasszikus nézet" }, // 110
      { "Profily", "Profiles", "Profily", "Profilok" }, // 111
      { "Licence", "Licence", "Licencia", "Licensz" }, // 112
      { "Licenční smlouva s koncovým uživatelem", "End User License Agreement", "Licenčná zmluva s koncovým užívateľom", "Végfelhasználói licencszerződés" }, // 113
      { "Jazyk", "Language", "Jazyk", "Nyelv" }, // 114
      { "Mobilní zobrazení", "Mobile view", "Mobilné zobrazenie", "Mobil nézet" }, // 115
      { "O aplikaci", "About", "O aplikácii", "Névjegy" }, // 116
      { "Ano", "Yes", "Áno", "Igen" }, // 117
      { "Ne", "No", "Nie", "Nem" }, // 118
      { "Přidat profil", "Add profile", "Pridať profil", "Profil hozzáadása" }, // 119
      { "Uživatelské texty LED", "LED user texts", "Užívateľské texty LED", "Felhasználói LED szövegek" }, // 120
      { "Nastavení profilu", "Profile setup", "Nastavenie profilu", "Profilbeállítások" }, // 121
      { "Světlý režim", "Bright mode", "Svetlý režim", "Világos mód" }, // 122
      { "Tmavý režim", "Dark mode", "Tmavý režim", "Sötét mód" }, // 123
      { "Systémová porucha", "System fault", "Systémová porucha", "Rendszerhiba" }, // 124
      { "Porucha sběrnice", "Bus fault", "Porucha zbernice", "Buszhiba" }, // 125
      { "Externí siréna", "External bell", "Externá siréna", "Külső csengő" }, // 126
      { "Nebezpečí", "Danger", "Nebezpečenstvo", "Veszély" }, // 127
      { "Chyba", "Error", "Chyba", "Hiba" }, // 128
      { "Zkouška", "Test", "Skúška", "Próba" }, // 129
      { "Obecná porucha", "General fault", "Všeobecná porucha", "Általános hiba" }, // 130
      { "Porucha dohledu", "Supervision fault", "Porucha dohľadu", "Felügyeleti hiba" }, // 131
      { "Porucha propojení", "Interconnection fault", "Porucha prepojenia", "Összeköttetési hiba" }, // 132
      { "Klávesnice: číslice 0 až 9 i na numerické klávesnici, F9 poplach, F10 bzučák, F11 reset, F12 siréna, Esc a Backspace zpět, šipky pohyb, Enter OK, * na numerické klávesnici hvězdička.",
        "Keyboard: digits 0 to 9, also on the numeric keypad, F9 alarm, F10 buzzer, F11 reset, F12 siren, Esc and Backspace back, arrows move, Enter OK, numeric keypad * asterisk.",
        "Klávesnica: číslice 0 až 9 aj na numerickej klávesnici, F9 poplach, F10 bzučiak, F11 reset, F12 siréna, Esc a Backspace späť, šípky pohyb, Enter OK, * na numerickej klávesnici hviezdička.",
        "Billentyűzet: 0–9 számjegyek, a numerikus billentyűzeten is, F9 riasztás, F10 hangjelző, F11 visszaállítás, F12 sziréna, Esc és Backspace vissza, nyilak mozgás, Enter OK, numerikus * csillag." }, // 133

				{ "", /*134*/ "", "", "" } // 134

    }; // Text[,]
  }
}
