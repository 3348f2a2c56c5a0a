// Stand-in for the Swrve SDK demo's base screen: draws its buttons and records which were pressed.
using UnityEngine;

public class BaseDemoGUI : MonoBehaviour
{
    public static ButtonDef[] ButtonDefs;
    public static bool[] buttonPressed;

    public class ButtonDef
    {
        public Rect rect;
        public string text;

        public ButtonDef(Rect rect, string text)
        {
            this.rect = rect;
            this.text = text;
        }
    }

    protected void ClearButtons()
    {
        System.Array.Clear(buttonPressed, 0, buttonPressed.Length);
    }

    protected void OnGUI()
    {
        for (int i = 0; i < ButtonDefs.Length; i++)
            buttonPressed[i] |= GUI.Button(ButtonDefs[i].rect, ButtonDefs[i].text);
    }
}
