namespace Talvavio
{
    //------------------------------------------------------------------------------
    public enum FUNCTION_DATA_REQUEST
        : int
    {
        /// <summary>
        /// Codes below 0x80 request data. 0x80 switches to writing, the same value used for
        /// FUNCTION_REQUEST_WRITE_DATA.
        /// </summary>
        FUNCTION_DATA_REQUEST_BLINKABLE_ADDRESSES = 0x00, // na návěšti bliká červená led alarmu
        FUNCTION_DATA_REQUEST_OUTPUT_ADDRESSES = 0x01, // všechny plné adresy definované jako výstup
        FUNCTION_DATA_REQUEST_OUTPUT_INVERTED = 0x02, // invertovaný(aktivuje se při vypnutí) výstup od adres z typu p.123
        FUNCTION_DATA_REQUEST_SECONDARY_SETUP_ADDRESSES = 0x03, // plné adresy s přepnutým nastavením (mají nadefinovanou i druhá nastavení)
        FUNCTION_DATA_REQUEST_FILLED_ADDRESSES = 0x04, // plné adresy poplachovýho nastavení (mimo typ adresy 138)
        FUNCTION_DATA_REQUEST_LINE_ELEMENT_ADDRESSES = 0x05, // podobne jako 4 
        FUNCTION_DATA_REQUEST_COUNT = 0x06, // ASI se NEPOUZIVA
        FUNCTION_DATA_REQUEST_ADDRESS_TYPES = 0x07, // ASI se NEPOUZIVA
        FUNCTION_DATA_REQUEST_T1T2 = 0x08, // ASI se NEPOUZIVA
        FUNCTION_DATA_REQUEST_FILTRABLE_ADDRESSES = 0x09, // adresy zafiltrovaný všechny hlásiče s MA11111 v hw nastavení dvost i na adr. mimo Zóny
        FUNCTION_DATA_REQUEST_UNTESTED_ADDRESSES = 0x0A, // podobné jako 9? (adresy s přepínacím kanálem a adresy mimo zóny se nezobrazí nutno odfiltrovat)
        FUNCTION_DATA_REQUEST_PERMANENT_ALARM = 0x0B, // ASI se NEPOUZIVA
        FUNCTION_DATA_REQUEST_LTE_DISPLAY_BUFFER = 0x0C, // 5? klíčové slovo displej
        FUNCTION_DATA_REQUEST_PERMANENT_ALARM_WITH_PACKID = 0x0D, // adresa + pack_id - to už je plně na programátorei

        FUNCTION_DATA_REQUEST_FILTERED_ADDRESSES = 0x0E, // od filtrovaný adresy s MA1111 - v HW setup dvojce i kzavřený korgalnímu setupu Zóny

        /// <summary>
        /// The write code 0x80 sits apart from the read codes 0x00–0x0E. Read codes added later
        /// must stay below it.
        /// </summary>
        FUNCTION_DATA_REQUEST_WRITE_DATA = 0x80,
        FUNCTION_DATA_REQUEST_END = 0x81,
    }
    //------------------------------------------------------------------------------
}
