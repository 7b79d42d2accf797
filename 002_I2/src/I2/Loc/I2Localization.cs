/*
 * Small components that switch or adjust the LocalizationManager language, plus
 * ScriptLocalization.Get, a direct term lookup. Button turns a mouse-up on its collider into an
 * OnClick message on the same object. SetLanguage and dfSetLanguage answer that message by
 * switching to their configured language when LocalizationManager has it. ToggleLanguage cycles
 * languages on a timer, tk2dChangeLanguage exposes fixed-language methods for UI callbacks,
 * LanguagePopup fills a UIPopupList with three languages, and CallbackNotification substitutes a
 * colour term into Localize.MainTranslation.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace I2.Loc
{
    public class Button : MonoBehaviour
    {
        public void OnMouseUp()
        {
            // DontRequireReceiver lets objects without an OnClick handler ignore the message
            // without an error.
            gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }
    //-------------------------------------------------------------
    public class CallbackNotification : MonoBehaviour
    {

        public void OnModifyLocalization()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
            {
                return;
            }

            string col = LocalizationManager.GetTermTranslation("Color/Red");
            // Every {PLAYER_COLOR} becomes the Color/Red translation, so 'Pick {PLAYER_COLOR}'
            // turns into 'Pick ' followed by that translation.
            Localize.MainTranslation = Localize.MainTranslation.Replace("{PLAYER_COLOR}", col);
        }
    }
    //-------------------------------------------------------------
    public class SetLanguage : MonoBehaviour
    {
        public string Language;
        void OnClick()
        {
            // Unknown language names are ignored, leaving the current language unchanged.
            if (LocalizationManager.HasLanguage(Language))
            {
                LocalizationManager.CurrentLanguage = Language;
            }
        }
    }
    //-------------------------------------------------------------
    public class ToggleLanguage : MonoBehaviour
    {
        void Start()
        {
            Invoke("test", 3);
        }

        void test()
        {
            // Cycles Spanish → English → French → Spanish; any other current language jumps to
            // Spanish.
            switch (LocalizationManager.CurrentLanguage)
            {
                case "Spanish":
                    LocalizationManager.CurrentLanguage = "English";
                    break;
                case "English":
                    LocalizationManager.CurrentLanguage = "French";
                    break;
                default:
                    LocalizationManager.CurrentLanguage = "Spanish";
                    break;
            }

            // Rescheduling itself keeps the cycle going every 3 seconds for the life of this
            // component.
            Invoke("test", 3);
        }
    }
    //-------------------------------------------------------------
    public class tk2dChangeLanguage : MonoBehaviour
    {
        public void SetLanguage_English() { SetLanguage("English"); }
        public void SetLanguage_French() { SetLanguage("French"); }
        public void SetLanguage_Spanish() { SetLanguage("Spanish"); }
        public void SetLanguage(string LangName)
        {
            if (LocalizationManager.HasLanguage(LangName))
            {
                LocalizationManager.CurrentLanguage = LangName;
            }
        }

    }
    //-------------------------------------------------------------
    public class dfSetLanguage : MonoBehaviour
    {
        public string Language;
        void OnClick()
        {
            if (LocalizationManager.HasLanguage(Language))
            {
                LocalizationManager.CurrentLanguage = Language;
            }
        }
    }
    //-------------------------------------------------------------
    public class LanguagePopup : MonoBehaviour
    {
        void Start()
        {
            UIPopupList popup = GetComponent<UIPopupList>();
            popup.items.Clear();
            popup.items.Add("English");
            popup.items.Add("Spanish");
            popup.items.Add("French");
            EventDelegate.Add(popup.onChange, OnValueChange);

            popup.value = "English";
        }

        public void OnValueChange()
        {
            // UIPopupList.current is the popup raising the change, so its selected item is used as
            // the language name.
            LocalizationManager.CurrentLanguage = UIPopupList.current.value;
        }
    }

    public static class ScriptLocalization
    {
        public static string Get(string Term)
        {
            return LocalizationManager.GetTermTranslation(Term);
        }
    }
}
