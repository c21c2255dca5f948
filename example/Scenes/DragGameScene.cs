/*
 * Builds the drag game scene on top of the controller from GameParts.Game, which already holds the
 * timer, pop-ups, combo counter and point text. It then adds the answer sounds, the word texts
 * with a coloured character prefab, one Transform per panel layout, a hidden hand icon and the
 * draggable jamo prefab. The character and jamo objects are made without a parent, handed to
 * Host.Prefab and kept on the controller as prefabs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene 8: the drag game. The word's texts on top, the six panel layouts under the panel holder
/// (WordScene1Main's TYPE_ order; children: initial, vowel, final panel, or a frame where a layout
/// has no final) left of the rows of jamo pieces that WordScene1Main lays out from its own
/// position, the hand hint, and GameParts.Game's timer, pop-ups, combo and points.
/// </summary>
public static class DragGameScene
{
    /// <summary>
    /// Side of each panel's square collider. Neighbouring panels in a layout sit at least 1.6
    /// apart, so two 1.4 boxes leave a 0.2 gap and do not overlap.
    /// </summary>
    const float PANEL_SIZE = 1.4f;

    public static void Build()
    {
        WordScene1Main game = GameParts.Game<WordScene1Main>("DragGame");
        GameObject main = game.gameObject;
        game.audioCorrect = Make.Sound("Correct");
        game.audioWrong = Make.Sound("Wrong");
        game.audioSemiCorrect = Make.Sound("SemiCorrect");

        game.textSetter = Make.Add<WordStudyTextsSetter>("Texts", main);
        game.textSetter.textForeign = Label("Foreign", main, -3, 3.4f);
        game.textSetter.textPronunciation = Label("Pronunciation", main, -3, 2.8f);
        game.textSetter.pageNumber = Label("Page", main, 4, 3.4f);
        game.textSetter.korean = Make.Add<WordStudyKoreanScript>("Korean", main, 1, 3.4f);
        // With a null parent the character label stays at the scene root, as a prefab should,
        // rather than under the controller.
        TextBox character = Label("Character", null, 0, 0);
        character.customBlue = new Color(0.2f, 0.4f, 1f, 1f);
        Host.Prefab(character.gameObject);
        game.textSetter.korean.textPrefab = character;
        Make.MenuButton("Speak", main, 6.5f, 2.8f, main, "onSpeakPressed", "Speak");

        GameObject panels = Make.Object("Panels", main);
        // A layout's place in this list is its index, so reordering these entries changes which
        // layout each index gets.
        game.panelList = new List<Transform> {
            Layout("Below", panels, new Vector2(-3, 0.8f), new Vector2(-3, -0.8f), null),
            Layout("Right", panels, new Vector2(-3.8f, 0), new Vector2(-2.2f, 0), null),
            Layout("BelowRight", panels, new Vector2(-3.8f, 0.8f), new Vector2(-2.2f, -0.8f), null),
            Layout("BelowWithFinal", panels, new Vector2(-3, 1.6f), new Vector2(-3, 0), new Vector2(-3, -1.6f)),
            Layout("RightWithFinal", panels, new Vector2(-3.8f, 0.8f), new Vector2(-2.2f, 0.8f), new Vector2(-3, -0.8f)),
            Layout("BelowRightWithFinal", panels, new Vector2(-3.8f, 1.6f), new Vector2(-2.2f, 0), new Vector2(-3, -1.6f)) };

        game.handIcon = Make.Add<HandIconScript>("Hand", main);
        game.handIcon.gameObject.AddComponent<SpriteRenderer>().sprite = Make.Art("Hand");
        // The hand starts inactive; the scene only builds it and does not show it.
        game.handIcon.gameObject.SetActive(false);

        DraggableJamoScript jamo = Make.Add<DraggableJamoScript>("Jamo");
        jamo.gameObject.AddComponent<BoxCollider2D>();
        Make.Sprite("JamoImage", jamo.gameObject, 0, 0);
        Make.Text("JamoText", jamo.gameObject, 0, 0);
        jamo.spriteCho = Make.Art("JamoCho");
        jamo.spriteJung = Make.Art("JamoJung");
        jamo.spriteJong = Make.Art("JamoJong");
        Host.Prefab(jamo.gameObject);
        game.jamoPrefab = jamo;
    }

    static TextBox Label(string name, GameObject parent, float x, float y)
    {
        // The TextBox goes on the same object as the TextMesh, so it sits beside the text it
        // wraps.
        return Make.Text(name, parent, x, y).gameObject.AddComponent<TextBox>();
    }

    static Transform Layout(string name, GameObject panels, Vector2 initial, Vector2 vowel, Vector2? final)
    {
        GameObject layout = Make.Object(name, panels);
        Panel("ChoPanel", layout, initial);
        Panel("JungPanel", layout, vowel);
        if (final.HasValue)
        {
            Panel("JongPanel", layout, final.Value);
        }
        else
        {
            // Without a final panel, a frame goes midway between the two panels. For "Below", (-3,
            // 0.8) and (-3, -0.8) give (-3, 0).
            Make.Sprite("Frame", layout, (initial.x + vowel.x) / 2, (initial.y + vowel.y) / 2);
        }
        return layout.transform;
    }

    static void Panel(string name, GameObject layout, Vector2 position)
    {
        JamoPanelScript panel = Make.Add<JamoPanelScript>(name, layout, position.x, position.y);
        panel.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(PANEL_SIZE, PANEL_SIZE);
        panel.gameObject.AddComponent<SpriteRenderer>().sprite = Make.Art("Panel");
    }
}
