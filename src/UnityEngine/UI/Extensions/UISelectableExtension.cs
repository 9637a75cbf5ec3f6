/*
 * Declares a box-selectable contract exposing selected and preselected flags plus a transform, and
 * a two-value navigation mode.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public interface IBoxSelectable
    {
        bool selected { get; set; }
        bool preSelected { get; set; }
        Transform transform { get; }
    }

    public enum NavigationMode
    {
        Auto,
        Manual
    }

}
