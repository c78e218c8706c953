/*
 * Runs localization tests in a non-parallel collection, because LocalizationExtension.Language is
 * shared static state. Each test saves the language and restores it in finally.
 */
using Xunit;

namespace Talvavio.Tests
{
    /// <summary>
    /// Tests that change LocalizationExtension.Language or depend on it; run apart from all others.
    /// </summary>
    [CollectionDefinition("Language", DisableParallelization = true)]
    public class LanguageCollection
    {
    }

    [Collection("Language")]
    public class TextsTests
    {
        [Fact]
        public void GetLocalizedText_FollowsLanguage()
        {
            LANGUAGE saved = LocalizationExtension.Language;
            try
            {
                LocalizationExtension.Language = LANGUAGE.CZECH;
                // GetLocalizedText follows the current global language.
                Assert.Equal("Port otevřen", LocalizationData.GetLocalizedText(TEXT.Port_otevřen));
                LocalizationExtension.Language = LANGUAGE.ENGLISH;
                Assert.Equal("Port opened", LocalizationData.GetLocalizedText(TEXT.Port_otevřen));
                // GetLocalizedTextLanguage uses the language passed in, not the global one:
                // Language is ENGLISH here, yet the result is Slovak.
                Assert.Equal("Port otvorený", LocalizationData.GetLocalizedTextLanguage(TEXT.Port_otevřen, LANGUAGE.SLOVAK));
            }
            finally
            {
                LocalizationExtension.Language = saved;
            }
        }
    }
}
