using UnityEngine;

/// <summary>
/// Makes scene objects as the editor would have saved them: named, placed under a parent, with
/// the components that the scripts look for. Art and sounds are blank placeholders named after
/// what they stand for.
/// </summary>
public static class Make
{
    public static GameObject Object(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    public static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component
    {
        return Object(name, parent, x, y).AddComponent<T>();
    }

    /// <summary>
    /// A text as Unity draws it: a TextMesh with its MeshRenderer.
    /// </summary>
    public static TextMesh Text(string name, GameObject parent, float x, float y, string text = "")
    {
        GameObject made = Object(name, parent, x, y);
        made.AddComponent<MeshRenderer>();
        TextMesh mesh = made.AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    public static SpriteRenderer Sprite(string name, GameObject parent, float x, float y, Sprite sprite = null)
    {
        SpriteRenderer renderer = Add<SpriteRenderer>(name, parent, x, y);
        renderer.sprite = sprite ?? Art(name);
        return renderer;
    }

    public static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    public static AudioClip Sound(string name)
    {
        return new AudioClip { name = name };
    }

    public static TextAsset Data(string path)
    {
        return Resources.Load<TextAsset>(path);
    }

    /// <summary>
    /// A tappable object: the script, a box collider of the given size and, with a label, a text
    /// child that the button scripts find with GetComponentInChildren. The collider is a trigger:
    /// a button is tapped, not run into.
    /// </summary>
    public static T Button<T>(string name, GameObject parent, float x, float y, float width, float height, string label = null) where T : Component
    {
        GameObject made = Object(name, parent, x, y);
        BoxCollider2D box = made.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = true;
        T button = made.AddComponent<T>();
        if (label != null)
        {
            Text(name + " label", made, 0, 0, label);
        }
        return button;
    }

    /// <summary>
    /// A MenuButtonScript that sends method to main when pressed.
    /// </summary>
    public static MenuButtonScript MenuButton(string name, GameObject parent, float x, float y, GameObject main, string method, string label = null)
    {
        MenuButtonScript button = Button<MenuButtonScript>(name, parent, x, y, 2f, 1f, label ?? name);
        button.mainObject = main;
        button.methodOnPressed = method;
        return button;
    }

    /// <summary>
    /// The scene's SceneChangeButton, used by the scripts to load other scenes.
    /// </summary>
    public static SceneChangeButton SceneChanger(GameObject parent)
    {
        return Add<SceneChangeButton>("SceneChanger", parent);
    }

    /// <summary>
    /// A button in the top left corner, in front of the scene, that loads scene N when tapped.
    /// </summary>
    public static SceneChangeButton SceneButton(string name, GameObject parent, int scene, string label)
    {
        SceneChangeButton button = Button<SceneChangeButton>(name, parent, -7.5f, 4.2f, 2f, 1f, label);
        button.transform.position = new Vector3(-7.5f, 4.2f, -2);
        button.sceneToGo = scene;
        return button;
    }

    /// <summary>
    /// The object of a scene's controller script, with the SceneChangeButton it loads scenes with.
    /// </summary>
    public static T Controller<T>(string name) where T : MainScript
    {
        T main = Add<T>(name);
        main.sceneButton = SceneChanger(main.gameObject);
        return main;
    }
}
