// Stand-in for the web-view plug-in: keeps the URL, visibility and margins; fetches nothing.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    Action<string> callback;
    bool transparent;
    Vector2 center, scale;

    public string Url { get; private set; }
    public bool Visible { get; private set; }
    public int[] Margins { get; private set; } = new int[4];

    /// <summary>
    /// The callback is stored but never called, so no page ever sends the caller a message.
    /// </summary>
    public void Init(Action<string> callback, bool transparent)
    {
        this.callback = callback;
        this.transparent = transparent;
    }

    public void SetCenterPositionWithScale(Vector2 center, Vector2 scale)
    {
        this.center = center;
        this.scale = scale;
    }

    public void SetMargins(int left, int top, int right, int bottom) { Margins = new[] { left, top, right, bottom }; }
    public void SetVisibility(bool visibility) { Visible = visibility; }
    public void LoadURL(string url) { Url = url; }
}
