/*
 * Holds shared constants: tag names used with CompareTag, Resources folders for the audio clips,
 * and language codes. Tag strings must match the project's tags exactly, or tag checks quietly
 * return false.
 */
using UnityEngine;

public class GameInfo
{
	public const string TAG_SUBJECT_JAMO = "SubjectJamo";
	public const string TAG_WORD_GAME_PLANET = "WordGamePlanet";
	public const string TAG_WORD_GAME_PLAYER = "WordGamePlayer";
	public const string TAG_WORD_GAME_WORD_BOX = "WordGameWordBox";
	public const string TAG_WORD_GAME_WALL_VERTICAL = "WordGameWallVertical";
	public const string TAG_WORD_GAME_WALL_HORIZONTAL = "WordGameWallHorizontal";
	public const string TAG_WORD_GAME_INVISIBLE_WALL = "WordGameInvisibleWall";
	public const string TAG_WORD_GAME_FLOOR = "WordGameFloor";
	public const string TAG_SENTENCE_GAME_FLOATING_BLOCK = "SentenceGameFloatingBlock";
	public const string TAG_WRITING_DOT = "WritingDot";
	public const string AUDIO_FOLDER_WORD = "Audio/Word";
	public const string AUDIO_FOLDER_SENTENCE = "Audio/Sentence";
	public const string AUDIO_FOLDER_JAMO = "Audio/Jamo";
	/// <summary>
	/// Language codes 0 to 2; languageNumber is a mutable static shared by every scene and starts
	/// as English.
	/// </summary>
	public const int LANGUAGE_KOREAN = 0;
	public const int LANGUAGE_ENGLISH = 1;
	public const int LANGUAGE_JAPANESE = 2;
	public static int languageNumber = LANGUAGE_ENGLISH;
}
