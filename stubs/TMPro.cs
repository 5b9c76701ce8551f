// Stand-in for TextMeshPro (namespace TMPro). Not TextMeshPro: a plain replacement, written from what the
// scripts in src/ call; it keeps the text and its colour and draws nothing.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
