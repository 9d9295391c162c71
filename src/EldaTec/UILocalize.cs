/*
 * Sets the sibling Text component once, at Start, to the localized string for key; an empty key or
 * an empty lookup leaves the text as it is.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EldaTec
{
    public class UILocalize : MonoBehaviour
    {
        [SerializeField]
        private string key;

        void Start()
        {
            GetLanguageText();
        }

        void GetLanguageText()
        {
            if (!string.IsNullOrEmpty(key))
            {
                string str = Localization.Get(key);
                if (!string.IsNullOrEmpty(str))
                {
                    GetComponent<Text>().text = str;
                }
            }
        }
    }
}
