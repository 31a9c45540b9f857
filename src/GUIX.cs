/*
 * Wraps a caller's GUILayout calls between matching begin and end calls, so the caller passes a
 * single action and the layout group is closed after it returns.
 */
using UnityEngine;
using System;
public static class GuiX
{
    public static Action<Action> Horizontal = delegate(Action horizontalBlockActions)
    {
     GUILayout.BeginHorizontal();
     horizontalBlockActions();
     GUILayout.EndHorizontal();
    };
    
    public static Action<Action> Vertical = delegate(Action verticalBlockActions)
    {
        GUILayout.BeginVertical();
        verticalBlockActions();
        GUILayout.EndVertical();
    };
    public static Action<GUIStyle,Action> VerticalStyled = delegate(GUIStyle blockStyle,Action verticalBlockActions)
    {
        // A null style falls back to the unstyled overload instead of passing null on.
        if (blockStyle == null)
        {
            GUILayout.BeginVertical();
        }
        else
        {
            GUILayout.BeginVertical(blockStyle);
        }
        verticalBlockActions();
        GUILayout.EndVertical();
    };
}
