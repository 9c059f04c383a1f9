// Stand-in for the Unity engine, not the engine: the immediate-mode GUI that the game's scripts
// call. Nothing is drawn: each call records what it would draw, for the host to print, and a
// button answers the mouse as Unity's does.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public int fontSize { get; set; }

        public string name { get; set; } = "";
    }

    public class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();

        public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];
    }

    public static class GUI
    {
        /// <summary>
        /// What the last OnGUI pass drew, in GUI pixels with y down.
        /// </summary>
        public static readonly List<string> drawn = new List<string>();

        static bool clickTaken;

        public static GUISkin skin { get; set; }

        public static Matrix4x4 matrix { get; set; }

        internal static void BeginPass()
        {
            drawn.Clear();
            clickTaken = false;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw("texture " + image.name, position);
        }

        public static void Label(Rect position, Texture image)
        {
            Draw("label " + image.name, position);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("label \"" + text + "\"", position);
        }

        /// <summary>
        /// True in the frame in which the mouse went down inside the rect, for the first button
        /// drawn there only.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("button " + style.name + (text == "" ? "" : " \"" + text + "\""), position);
            Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            if (clickTaken || !Input.GetMouseButtonDown(0) || !position.Contains(mouse))
                return false;
            clickTaken = true;
            return true;
        }

        static void Draw(string what, Rect position)
        {
            drawn.Add(what + " at " + position + (matrix.angle == 0 ? "" : " turned " + matrix.angle));
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle };
        }
    }
}
