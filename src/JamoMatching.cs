/*
 * Loads a CSV table of Hangul jamo into one static list shared by every caller, then uses it to
 * split precomposed syllables into jamo entries, build pronunciation and separated-jamo strings,
 * and compose syllables from a consonant and a vowel. init must run before any lookup, because the
 * list stays null until then. Syllable decomposition is pure arithmetic on the offset from U+AC00
 * (21 medials × 28 finals per initial, 28 per medial), and getSung turns each component index into
 * a list position. That mapping assumes the table holds initials first, then medials, then finals.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JamoMatching{
    /// <summary>
    /// The three ranges are precomposed syllables, conjoining jamo, and compatibility jamo;
    /// isKorean accepts any code inside them.
    /// </summary>
    protected const ushort UNICODE_HANGUL_BASE = 0xAC00;
    protected const ushort UNICODE_HANGUL_LAST = 0xD7A3;
    protected const ushort UNICODE_HANGUL_JAMO_BASE = 0x1100;
    protected const ushort UNICODE_HANGUL_JAMO_LAST = 0x11FF;
    protected const ushort UNICODE_HANGUL_COMPATIBLE_BASE = 0x3130;
    protected const ushort UNICODE_HANGUL_COMPATIBLE_LAST = 0x318F;
    /// <summary>
    /// Compatibility vowel base, used by getWholeKoreanCharacter, which expects its vowel
    /// unnormalized; UNICODE_JUNGSUNG_BASE is the conjoining counterpart used after KD
    /// normalization.
    /// </summary>
    private const char UNICODE_MOUM_BASE = 'ㅏ';
    private const char UNICODE_JUNGSUNG_BASE = '\u1161';
    private const char UNICODE_JAUM_BASE = 'ᄀ';
    /// <summary>
    /// Added to the first conjoining initial in getIeungPlusMoumNormalized to give the initial
    /// index for the syllable.
    /// </summary>
    private const int IEUNG_NUMBER = 11;
    protected const int NUMBER_OF_CHOSUNG = 19;
    protected const int NUMBER_OF_JUNGSUNG = 21;
    protected const int JONGSUNG_ADJUSTER = -1; //0을 “”의 위치해있는 예외처리 해주기
    protected const int POSITION_CHOSUNG = 0;
    protected const int POSITION_JUNGSUNG = 1;
    protected const int POSITION_JONGSUNG = 2;
    /// <summary>
    /// Shape codes are read as integers from the fourth CSV column and returned by getShape or
    /// getJamoShape.
    /// </summary>
    public const int SHAPE_JAUM =0;
    public const int SHAPE_MOUM_VERTICAL=1;
    public const int SHAPE_MOUM_HORIZONTAL=2;
    public const int SHAPE_MOUM_VH = 3;


    private const int NORMALIZATIONFORM_D = 0;
    private const int NORMALIZATIONFORM_KD = 1;
    private const int NORMALIZATIONFORM_WHOLE = 2;

    private char originalJamo;
    private string matchingJamos;
    private string pronunciation;
    private int jamoShape;
    public JamoMatching(char originalJamo, string matchingJamos, string pronunciation, int jamoShape) {
        this.originalJamo = originalJamo;
        this.matchingJamos = matchingJamos;
        this.pronunciation = pronunciation;
        this.jamoShape = jamoShape;
    }

    /// <summary>
    /// Null means not loaded; every static lookup dereferences it, so calling one before init
    /// throws.
    /// </summary>
    static List<JamoMatching> matchings = null;


    internal static void init(TextAsset jamoParsingCSV){
        // Only the first call loads; later calls with another asset are ignored.
        if (matchings == null) {
            matchings = new List<JamoMatching>();
            string[,] grid = CSVReader.SplitCsvGrid(jamoParsingCSV.text);
            // The grid is indexed [column, row]; each row gives the jamo (first char of column 0),
            // matching jamos, pronunciation and a shape that int.Parse throws on if not an
            // integer.
            for (int i = 0; i < grid.GetUpperBound(1); i++) {
                matchings.Add(new JamoMatching(grid[0, i][0], grid[1, i], grid[2, i], int.Parse(grid[3, i])));
            }

        }
    }

    /// <summary>
    /// Index is a list position, so an out-of-range value throws rather than returning null.
    /// </summary>
    public static JamoMatching getMatching(int index) {
        return matchings[index];
    }
    /// <summary>
    /// Compares only the stored jamo, not matchingJamos.
    /// </summary>
    public bool isMatching(char inputJamo) {

        if (inputJamo == this.originalJamo)
        {
            return true;
        }
        return false;
    }
    public char OriginalJamo {
        get { return originalJamo; }

    }
    public string MatchingJamos {
        get { return matchingJamos; }

    }
    public string Pronunciation {
        get { return pronunciation; }

    }
    public int getShape() {
        return jamoShape;
    }
    /// <summary>
    /// returns the pronunciation of singular character
    /// returns null if not found
    /// </summary>
    public static string getPronunciation(char charInput) {

        // Linear scan; if the table holds a jamo twice, the first row wins.
        foreach (JamoMatching matching in matchings) {
            if (charInput == matching.OriginalJamo) {
                return matching.Pronunciation;
            }
        }
        return null;

    }


    public static string getPronunciation(string word) {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();

        // Each character is normalized with D then KD, so a syllable becomes its conjoining jamo,
        // e.g. '한' yields three jamo whose pronunciations are concatenated; unknown jamo append
        // nothing since StringBuilder skips null.
        foreach (char c in word) {
            string normalized = normalizeCharacter(c+"");
            foreach(char d in normalized) {
                builder.Append(getPronunciation(d));
            }

            // A space follows a character unless its first occurrence is the last position; Trim
            // removes any trailing space left over.
            if (word.IndexOf(c) < word.Length - 1) {
                builder.Append(' ');
            }
        }

        return builder.ToString().Trim();
    }


    public static string getSeperation(string word) {

        Debug.Log("Word: " + word);
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        int count = 0;
        foreach (char c in word) {

            //글자가 하나를 넘어갈때 스페이어 주기
            if (count != 0) {
                builder.Append(' ');
            }

            //단어를 eum으로 나누고 저장해주기.
            List<JamoMatching> matchings = JamoMatching.getMatchings(c);
            if (matchings == null) {
                builder.Append(c);
            } else {
                foreach (JamoMatching matching in matchings) {
                    builder.Append(matching.originalJamo);
                }
            }

            count++;
        }
        return builder.ToString();
    }


    private static string normalizeCharacter(string koreanCharacter) {
        return normalizeCharacter(koreanCharacter, NORMALIZATIONFORM_WHOLE);
    }
    private static string normalizeCharacter(string koreanCharacter, int normalizationForm) {
        switch(normalizationForm) {
            case NORMALIZATIONFORM_D:
                return koreanCharacter.Normalize(System.Text.NormalizationForm.FormD);
            case NORMALIZATIONFORM_KD:
                return koreanCharacter.Normalize(System.Text.NormalizationForm.FormKD);


            // Falls through to default, so any unknown form value also gets D followed by KD.
            case NORMALIZATIONFORM_WHOLE:   //Default

            default:
                string normalized = koreanCharacter.Normalize(System.Text.NormalizationForm.FormD);
                // KD also folds compatibility jamo such as U+3131 to conjoining jamo in the U+1100
                // block, which is the form the table is matched against.
                return normalized.Normalize(System.Text.NormalizationForm.FormKD);
        }

    }



    /// <summary>
    /// returns the shape of singular character
    /// returns SHAPE_MOUM_VH if not found
    /// </summary>
    public static int getJamoShape(char charInput) {

        foreach (JamoMatching matching in matchings) {
            if (charInput == matching.OriginalJamo) {
                return matching.jamoShape;
            }
        }
        // Unknown characters, including ones missing from the table, get SHAPE_MOUM_VH rather than
        // an error.
        return SHAPE_MOUM_VH;
    }

    /// <summary>
    /// 한글인지 판별
    /// </summary>
    public static bool isKorean(ushort uTempCode) {
        return (uTempCode >= UNICODE_HANGUL_BASE && uTempCode <= UNICODE_HANGUL_LAST) ||
                (uTempCode >= UNICODE_HANGUL_JAMO_BASE && uTempCode <= UNICODE_HANGUL_JAMO_LAST) ||
                (uTempCode >= UNICODE_HANGUL_COMPATIBLE_BASE && uTempCode <= UNICODE_HANGUL_COMPATIBLE_LAST);
    }

    public static bool isKorean(char uTempCode) {
        return (uTempCode >= UNICODE_HANGUL_BASE && uTempCode <= UNICODE_HANGUL_LAST) ||
                (uTempCode >= UNICODE_HANGUL_JAMO_BASE && uTempCode <= UNICODE_HANGUL_JAMO_LAST) ||
                (uTempCode >= UNICODE_HANGUL_COMPATIBLE_BASE && uTempCode <= UNICODE_HANGUL_COMPATIBLE_LAST);
    }

    public static List<JamoMatching> getMatchings(char wholeCharacter) {
        List<JamoMatching> tempList = new List<JamoMatching>();
        ushort uWholeCharacter = System.Convert.ToUInt16(wholeCharacter);
        if (!isKorean(uWholeCharacter)) {
            
            return null;
        }
        //Hangul Jamo수가 넘으면 Compatible로 분리
        if (uWholeCharacter < UNICODE_HANGUL_BASE) {
            // A single jamo (initial, medial or final, or a compatibility jamo folded by KD to its
            // conjoining form) is looked up in the table by itself; one the table lacks gives null.
            char jamo = normalizeCharacter(wholeCharacter + "", NORMALIZATIONFORM_KD)[0];
            JamoMatching jamoMatching = matchings.Find(matching => matching.isMatching(jamo));
            if (jamoMatching == null) {
                return null;
            }
            tempList.Add(jamoMatching);
            return tempList;
        } else {

            // Worked example for '한' (U+D55C): offset 10588; 10588 / 588 = 18 remainder 4; 4 / 28
            // = 0 remainder 4, so initial 18, medial 0, final 4.
            int sungInfo = uWholeCharacter - UNICODE_HANGUL_BASE;

            int chosungPosition = sungInfo / (NUMBER_OF_JUNGSUNG * 28);
            sungInfo = sungInfo % (NUMBER_OF_JUNGSUNG * 28);

            int jungsungPosition = sungInfo / 28;
            sungInfo = sungInfo % 28;

            int jongsungPosition = sungInfo;

            tempList.Add(getSung(POSITION_CHOSUNG, chosungPosition));
            tempList.Add(getSung(POSITION_JUNGSUNG, jungsungPosition));
            // Final index 0 means no final consonant, so the list then has only two entries.
            if (jongsungPosition != 0)
                tempList.Add(getSung(POSITION_JONGSUNG, jongsungPosition));

            return tempList;
        }




    }

    public static char getWholeKoreanCharacter(char jaum, char moum) {
        char normalizedJaum = normalizeCharacter(jaum + "",NORMALIZATIONFORM_KD)[0];
        // The consonant's KD form minus U+1100 gives the initial index, and the compatibility
        // vowel minus 'ㅏ' gives the medial index; the final is always zero. For 'ㄱ' plus 'ㅏ' both
        // offsets are 0, giving U+AC00.
        return (char)(UNICODE_HANGUL_BASE + (normalizedJaum - UNICODE_HANGUL_JAMO_BASE) * 28 * NUMBER_OF_JUNGSUNG + 28 * (moum - UNICODE_MOUM_BASE));
    }

    public static char getNormalizedJaum(char jaumInput) {
        return normalizeCharacter(jaumInput + "", NORMALIZATIONFORM_KD)[0];
    }

    public static char getIeungPlusMoum(char moum) {
        // Uses the compatibility 'ㅇ', which KD inside getWholeKoreanCharacter turns into the
        // conjoining initial.
        return getWholeKoreanCharacter('ㅇ', moum);
    }

    public static char getIeungPlusMoumNormalized(char moum) {
        // This is the same formula with the ieung index written out, and the vowel is also
        // normalized to KD, its conjoining form, before its offset from the first conjoining
        // vowel is taken.
        return (char)(UNICODE_HANGUL_BASE + (UNICODE_JAUM_BASE + IEUNG_NUMBER - UNICODE_HANGUL_JAMO_BASE) * 
            28 * NUMBER_OF_JUNGSUNG + 
            28 * (normalizeCharacter(moum + "", NORMALIZATIONFORM_KD)[0] - UNICODE_JUNGSUNG_BASE));
    }

    //자음 모음 받침을 새주는 것.
    internal static JamoMatching getSung(int position, int index) {
        int location = index;
        // Table positions: initials 0–18, medials 19–39, finals from 40, because final index 0 is
        // never stored and the adjuster shifts index 1 to 40. In the '한' example the lookups are
        // 18, 19 and 43.
        switch (position) {
            case POSITION_CHOSUNG:
                break;
            case POSITION_JUNGSUNG:
                location = index + NUMBER_OF_CHOSUNG;
                break;
            case POSITION_JONGSUNG:
                location = index + NUMBER_OF_CHOSUNG + NUMBER_OF_JUNGSUNG + JONGSUNG_ADJUSTER;
                break;
            default:
                // An unrecognized position yields null instead of a table entry.
                return null;
        }
        return getMatching(location);
    }
} 
