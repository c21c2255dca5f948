/*
 * Builds Naver mobile dictionary search addresses for a word in one of 31 languages. init fills a
 * list of Country entries in the same order as the CountryNumber enum, so an enum value's integer
 * is its list index. getCountryAddress picks that entry and places the word between its address
 * prefix and optional suffix. getLanguageSelections returns the language names in the same order
 * for a selection list. init must run before either method.
 */
using UnityEngine;
using System.Collections.Generic;

public class NaverDictionaryLinker : MonoBehaviour {

    /// <summary>
    /// Order must match the Add calls in init; adding a member or entry in only one place shifts
    /// every later lookup.
    /// </summary>
    public enum CountryNumber {English, Spanish, French, Russian, Arabic, German, Chinese, Portuguese, Turkish, Thai
        , Indonesian, Japanese, Swedish, Dutch, Italian, Polish, Uzbek, Vietnam, Czech, Romani
        , Persian, Mongol, Swahili, Albania, Ukrainian, Georgian, Cambodian, Nepali, Hungarian, Hindi, Latin };

    /// <summary>
    /// Null until init runs; both lookup methods throw a NullReferenceException if called first.
    /// </summary>
    List<Country> countries;

    public void init()
    {
        countries = new List<Country>();
        // Each entry holds the country name, the language's own name, an address prefix and, for
        // some, a suffix placed after the word.
        countries.Add(new Country("England", "English", "http://m.endic.naver.com/search.nhn?searchOption=all&query="));
        countries.Add(new Country("España", "Español", "http://m.spdic.naver.com/m/search.nhn?range=all&query="));
        countries.Add(new Country("France", "Français", "http://m.frdic.naver.com/#search.nhn?range=all&query="));
        countries.Add(new Country("Росси́я", "Русский", "http://m.rudic.naver.com/#search/"));
        countries.Add(new Country("عرب؛ عربيّ", "العربية", "http://m.ardic.naver.com/kr/#search/all/"));
        countries.Add(new Country("Deutschland", "Deutsch", "http://m.dedic.naver.com/#search/all/q="));
        // Chinese and Japanese use the four-argument constructor, so extra query parameters follow
        // the word.
        countries.Add(new Country("中国", "中文", "http://m.cndic.naver.com/search/all?query=", "&sLn=zh_CN"));
        countries.Add(new Country("Portugal", "Português", "http://m.ptdic.naver.com/kr/#search/all/"));
        countries.Add(new Country("Türkiye", "Türkçe", "http://m.trdic.naver.com/kr/#search/all/"));
        countries.Add(new Country("ประเทศไทย", "ภาษาไทย", "http://m.thdic.naver.com/kr/#search/all/"));
        countries.Add(new Country("Indonesia", "Bahasa", "http://m.iddic.naver.com/kr/#search/all/"));
        countries.Add(new Country("日本", "日本語", "http://m.jpdic.naver.com/search.nhn?range=all&q=", "&sm=jpd_hty"));
        countries.Add(new Country("Sverige", "Svenska", "http://m.svdic.naver.com/kr/#search/all/"));
        countries.Add(new Country("Nederland", "Nederlands", "http://m.nldic.naver.com/kr/#search/all/"));
        countries.Add(new Country("Italia", "Italiano", "http://m.itdic.naver.com/kr/#search/all/"));
        countries.Add(new Country("Polska", "Polski", "http://m.pldic.naver.com/#search/all/"));
        countries.Add(new Country("Oʻzbekiston", "Oʻzbekcha", "http://m.uzdic.naver.com/kr/#search/all/"));
        countries.Add(new Country("Việt Nam", "Tiếng Việt ", "http://m.vndic.naver.com/#search/all/"));
        countries.Add(new Country("Česká Republika", "Čeština", "http://m.csdic.naver.com/#search/all/"));
        countries.Add(new Country("România", "Romani", "http://m.rodic.naver.com/#search/"));
        countries.Add(new Country("ایران", "فارسی", "http://m.fadic.naver.com/#search/all/"));
        countries.Add(new Country("Монголчууд", "Монгол", "http://m.mndic.naver.com/kr/#search/all/"));
        countries.Add(new Country("Waswahili", "Kiswahili", "http://m.swdic.naver.com/#search/"));
        countries.Add(new Country("Shqipëri", "Shqip", "http://m.aldic.naver.com/#search/all/"));
        countries.Add(new Country("Україна", "українська", "http://m.uadic.naver.com/#search/all/"));
        countries.Add(new Country("საქართველო", "ქართული", "http://m.gedic.naver.com/#search/all/"));
        countries.Add(new Country("កម្ពុជា", "ភាសាខ្មែរ", "http://m.khdic.naver.com/kr/#search/all/"));
        countries.Add(new Country("नेपाल", "नेपाली", "http://m.nedic.naver.com/#search/"));
        countries.Add(new Country("Magyarország", "Magyar", "http://m.hudic.naver.com/kr/#search/all/"));
        countries.Add(new Country("भारत", "हिन्दी", "http://m.hidic.naver.com/kr/#search/all/"));
        countries.Add(new Country("Latium", "Latina", "http://m.ladic.naver.com/#search/"));
    }

    public string getCountryAddress(CountryNumber countryNumber, string wordInput)
    {
        // The word is joined as given, with no URL encoding; e.g. English with "apple" gives the
        // English prefix followed by apple and nothing after.
        return countries[(int)countryNumber].getDictionaryAddress(wordInput);
    }

    /// <summary>
    /// Builds a new list on each call, in enum order, so selection index i maps to
    /// (CountryNumber)i.
    /// </summary>
    public List<string> getLanguageSelections()
    {
        List<string> result = new List<string>();
        foreach (Country country in countries)
        {
            result.Add(country.LanguageName);
        }
        return result;
    }

    /// <summary>
    /// Fields are set only in the constructors and never changed afterwards.
    /// </summary>
    private class Country
    {
        string countryName;
        string languageName;
        string dicAddressPre;
        string dicAddressPost;

        public Country(string countryInput, string languageNameInput, string dicAddressPreInput, string dicAddressPostInput)
        {
            this.countryName = countryInput;
            this.languageName = languageNameInput;
            this.dicAddressPre = dicAddressPreInput;
            this.dicAddressPost = dicAddressPostInput;
        }

        /// <summary>
        /// Passes string.Empty as the suffix, for addresses that end with the word.
        /// </summary>
        public Country(string countryInput, string languageNameInput, string dicAddressPreInput) : this(countryInput, languageNameInput, dicAddressPreInput, string.Empty)
        {

        }

        public string CountryName
        {
            get
            {
                return countryName;
            }
        }

        public string LanguageName
        {
            get
            {
                return languageName;
            }
        }


        /// <summary>
        /// C# string concatenation treats a null word as empty, so a null word gives prefix plus
        /// suffix.
        /// </summary>
        public string getDictionaryAddress(string wordInput)
        {
            return dicAddressPre + wordInput + dicAddressPost;
        }



    }
}
