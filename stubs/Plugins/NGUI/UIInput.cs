// Stand-in for NGUI's input field and bars: UIInput (a text value with a length limit and a
// validation, shown on its label; onChange and onSubmit fire), UIProgressBar and UISlider (a
// value from 0 to 1; onChange fires when it changes). There is no keyboard: the game and the
// Player set the value.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum Validation { None, Integer }

    // The input whose onChange or onSubmit is running.
    public static UIInput current;

    public UILabel label;
    public int characterLimit;
    public Validation validation = Validation.None;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    [SerializeField] string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            string v = Validate(value ?? "");
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) return;
            mValue = v;
            if (label != null) label.text = v;
            // As NGUI's ExecuteOnChange: a value set while an input's onChange runs fires none.
            if (current == null) Fire(onChange);
        }
    }

    // Enter on the keyboard: onSubmit runs.
    public void Submit() { Fire(onSubmit); }

    void Fire(List<EventDelegate> list)
    {
        UIInput previous = current;
        current = this;
        try { EventDelegate.Execute(list); }
        finally { current = previous; }
    }

    // Integer keeps the digits, and a minus sign in front.
    string Validate(string text)
    {
        if (validation == Validation.None) return text;
        var sb = new StringBuilder();
        foreach (char c in text)
            if ((c >= '0' && c <= '9') || (c == '-' && sb.Length == 0)) sb.Append(c);
        return sb.ToString();
    }
}

public class UIProgressBar : MonoBehaviour
{
    // The bar whose onChange is running.
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            UIProgressBar previous = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = previous; }
        }
    }
}

public class UISlider : UIProgressBar { }
