// Stand-in for the Torque X GUI (GarageGames.Torque.GUI), written from the game's calls. The
// canvas holds one content control and the focused control, and in place of a renderer it prints
// the screen shown (its texts, the focused button marked) whenever the content or the focus
// changes. Input goes to the content control only. A GUIButton made for a device moves the focus
// to the previous or next button on that device's D-pad and, while focused, takes A itself.
using System;
using System.Collections.Generic;
using GarageGames.Torque.Core;
using GarageGames.Torque.MathUtil;
using GarageGames.Torque.Platform;
using GarageGames.Torque.Sim;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GarageGames.Torque.GUI
{
    public delegate void OnWakeDelegate(GUIControl previousContent);
    public delegate void OnGainFocusDelegate(GUIControl control);
    public delegate void OnButtonSelected();
    public delegate void OnSplashFinished();

    /// <summary>Marks a class as a screen of the game.</summary>
    public interface IGUIScreen { }

    public enum CustomColor
    {
        ColorBase = 0, ColorHL = 1, ColorNA = 2, ColorSEL = 3, CUSTOM1 = 4,
        Color0 = ColorBase, Color1 = ColorHL, Color2 = ColorNA, Color3 = ColorSEL,
        DefaultColor = ColorBase, Normal = ColorBase, Base = ColorBase
    }

    public enum TextAlignment { JustifyLeft, JustifyCenter, CenterCenter }

    public class CustomColorCollection
    {
        private readonly Dictionary<CustomColor, Color> colors = new Dictionary<CustomColor, Color>();

        public Color this[CustomColor index]
        {
            get { Color color; return colors.TryGetValue(index, out color) ? color : Color.White; }
            set { colors[index] = value; }
        }
    }

    public class GUIStyle
    {
        public bool Focusable { get; set; }
        public bool HasBorder { get; set; }
    }

    public class GUIBitmapStyle : GUIStyle
    {
        public GUIBitmapStyle() { SizeToBitmap = true; }

        public bool SizeToBitmap { get; set; }
        public bool PreserveAspectRatio { get; set; }
    }

    public class GUISplashStyle : GUIBitmapStyle
    {
        public float FadeInSec { get; set; }
        public float FadeOutSec { get; set; }
        public float FadeWaitSec { get; set; }
        public string Bitmap { get; set; }
    }

    public class GUITextStyle : GUIStyle
    {
        public GUITextStyle() { TextColor = new CustomColorCollection(); }

        public string FontType { get; set; }
        public CustomColorCollection TextColor { get; private set; }
        public bool SizeToText { get; set; }
        public TextAlignment Alignment { get; set; }
    }

    public class GUIButtonStyle : GUITextStyle { }

    public static class DrawUtil
    {
        /// <summary>
        /// This stub draws nothing: the color and rectangle are ignored, unlike Torque X, where it
        /// fills the rectangle with the color.
        /// </summary>
        public static void RectFill(RectangleF rect, Color color) { }
    }

    public class GUIControl : TorqueFolder
    {
        private InputMap inputMap;

        public GUIControl()
        {
            Visible = true;
            TorqueObjectDatabase.Instance.Register(this);
        }

        public GUIStyle Style { get; set; }
        public Vector2 Position { get; set; }
        public Vector2 Size { get; set; }
        public bool Visible { get; set; }
        public bool FocusOnWake { get; set; }
        public OnWakeDelegate OnGUIWake { get; set; }
        public OnGainFocusDelegate OnGUIGainFocus { get; set; }

        public InputMap InputMap
        {
            get
            {
                if (inputMap == null) inputMap = new InputMap();
                return inputMap;
            }
        }

        public bool IsFocused { get { return GUICanvas.Instance.FocusedControl == this; } }

        public virtual void OnGainFocus(GUIControl previous)
        {
            GUICanvas.Instance.FocusedControl = this;
            if (OnGUIGainFocus != null) OnGUIGainFocus(this);
        }

        public virtual void OnLoseFocus(GUIControl next)
        {
            if (IsFocused) GUICanvas.Instance.FocusedControl = null;
        }

        /// <summary>The focused control inside this one takes the input first, then this control's input map.</summary>
        public virtual bool OnInputEvent(ref TorqueInputDevice.InputEventData data)
        {
            GUIControl focused = GUICanvas.Instance.FocusedControl;
            if (focused != null && focused != this && IsAncestorOf(focused) && focused.OnInputEvent(ref data)) return true;
            return InputMap.ProcessInput(ref data);
        }

        public virtual void OnRender(Vector2 offset, RectangleF updateRect) { }

        /// <summary>Takes the controls of that name out of this control.</summary>
        public void RemoveAllValues(string name)
        {
            foreach (TorqueObject child in Children.ToArray())
            {
                if (child.Name != name) continue;
                if (child == GUICanvas.Instance.FocusedControl) GUICanvas.Instance.FocusedControl = null;
                child.Folder = null;
            }
        }

        internal bool IsAncestorOf(TorqueObject obj)
        {
            for (TorqueFolder folder = obj.Folder; folder != null; folder = folder.Folder)
            {
                if (folder == this) return true;
            }
            return false;
        }

        internal virtual void Update(float dt) { }

        internal virtual void Print(List<string> lines)
        {
            foreach (TorqueObject child in Children)
            {
                GUIControl control = child as GUIControl;
                if (control != null && control.Visible) control.Print(lines);
            }
        }
    }

    public class GUIBitmap : GUIControl
    {
        public string Bitmap { get; set; }
    }

    public class GUIText : GUIControl
    {
        public string Text { get; set; }

        internal override void Print(List<string> lines)
        {
            lines.Add("    " + Text);
            base.Print(lines);
        }
    }

    public class GUISceneview : GUIControl { }

    public class GUIButton : GUIControl
    {
        private readonly string deviceName;
        private bool isSelectHeld;

        /// <summary>A button that the named device ("gamepad0" to "gamepad3") drives.</summary>
        public GUIButton(string deviceName) { this.deviceName = deviceName; }

        public string ButtonText { get; set; }
        public OnButtonSelected OnSelectedDelegate { get; set; }

        public override bool OnInputEvent(ref TorqueInputDevice.InputEventData data)
        {
            if (data.DeviceNumber != InputManager.Instance.FindDevice(deviceName)) return false;
            bool isMake = data.EventAction == TorqueInputDevice.Action.Make;
            switch ((XGamePadDevice.GamePadObjects)data.ObjectId)
            {
                case XGamePadDevice.GamePadObjects.DPadUp:
                    if (isMake) MoveFocus(-1);
                    return true;
                case XGamePadDevice.GamePadObjects.DPadDown:
                    if (isMake) MoveFocus(1);
                    return true;
                case XGamePadDevice.GamePadObjects.A:
                    if (isMake)
                    {
                        isSelectHeld = true;
                    }
                    else if (isSelectHeld)
                    {
                        isSelectHeld = false;
                        if (OnSelectedDelegate != null) OnSelectedDelegate();
                    }
                    return true;
            }
            return false;
        }

        /// <summary>Moves the focus to the next focusable button before or after this one, with no wrap.</summary>
        private void MoveFocus(int step)
        {
            if (Folder == null) return;
            List<TorqueObject> siblings = Folder.Children;
            for (int i = siblings.IndexOf(this) + step; i >= 0 && i < siblings.Count; i += step)
            {
                GUIButton next = siblings[i] as GUIButton;
                if (next != null && next.Visible && next.Style != null && next.Style.Focusable)
                {
                    OnLoseFocus(next);
                    next.OnGainFocus(this);
                    return;
                }
            }
        }

        internal override void Print(List<string> lines)
        {
            lines.Add((IsFocused ? " >  " : "    ") + ButtonText);
        }
    }

    /// <summary>
    /// A picture that fades in, stays and fades out for the seconds of its GUISplashStyle, then
    /// calls OnFadeFinished. A button press ends it once it has been shown FadeWaitSec.
    /// </summary>
    public class GUISplash : GUIBitmap
    {
        private float elapsed;
        private bool isDismissed;
        private bool isFinished;

        public OnSplashFinished OnFadeFinished { get; set; }

        public override bool OnInputEvent(ref TorqueInputDevice.InputEventData data)
        {
            if (data.EventAction != TorqueInputDevice.Action.Make) return false;
            isDismissed = true;
            return true;
        }

        internal override void Update(float dt)
        {
            GUISplashStyle style = Style as GUISplashStyle;
            if (isFinished || style == null) return;
            elapsed += dt;
            if (elapsed < style.FadeInSec + style.FadeWaitSec + style.FadeOutSec && !(isDismissed && elapsed >= style.FadeWaitSec)) return;
            isFinished = true;
            if (OnFadeFinished != null) OnFadeFinished();
        }

        internal override void Print(List<string> lines)
        {
            GUISplashStyle style = Style as GUISplashStyle;
            lines.Add("    [" + (style != null ? style.Bitmap : Bitmap) + "]");
            base.Print(lines);
        }
    }

    public class GUICanvas
    {
        private static GUICanvas instance = new GUICanvas();
        private GUIControl printedContent;
        private GUIControl printedFocus;

        public static GUICanvas Instance { get { return instance; } }

        public static void Reset() { instance = new GUICanvas(); }

        public GUIControl ContentControl { get; private set; }
        public GUIControl FocusedControl { get; internal set; }

        /// <summary>Shows the control: its FocusOnWake control takes the focus, then its OnGUIWake runs.</summary>
        public void SetContentControl(GUIControl control)
        {
            GUIControl previous = ContentControl;
            ContentControl = control;
            if (control == null) return;
            GUIControl focus = FindFocusOnWake(control);
            if (focus != null) focus.OnGainFocus(null);
            if (control.OnGUIWake != null) control.OnGUIWake(previous);
        }

        /// <summary>Shows the registered control of that name.</summary>
        public void SetContentControl(string name)
        {
            SetContentControl(TorqueObjectDatabase.Instance.FindObject(name) as GUIControl);
        }

        private static GUIControl FindFocusOnWake(GUIControl control)
        {
            foreach (TorqueObject child in control.Children)
            {
                GUIControl childControl = child as GUIControl;
                if (childControl == null) continue;
                if (childControl.FocusOnWake) return childControl;
                GUIControl found = FindFocusOnWake(childControl);
                if (found != null) return found;
            }
            return null;
        }

        public bool ProcessInput(ref TorqueInputDevice.InputEventData data)
        {
            return ContentControl != null && ContentControl.OnInputEvent(ref data);
        }

        /// <summary>Runs the content control's own timers on dt seconds of real time.</summary>
        public void Update(float dt)
        {
            if (ContentControl != null) ContentControl.Update(dt);
        }

        /// <summary>Prints the screen when the content control or the focus has changed.</summary>
        public void Render()
        {
            if (ContentControl == printedContent && FocusedControl == printedFocus) return;
            printedContent = ContentControl;
            printedFocus = FocusedControl;
            if (ContentControl == null) return;
            List<string> lines = new List<string>();
            ContentControl.Print(lines);
            Console.WriteLine();
            Console.WriteLine("==== " + ContentControl.Name + " ====");
            foreach (string line in lines) Console.WriteLine(line);
        }
    }
}
