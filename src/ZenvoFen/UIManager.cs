/*
 * Shows one example object at a time and labels it with its one-based number, stepping through the
 * examples via a lazily found instance.
 */
using UnityEngine.UI;

namespace ZenvoFen
{
    public class UIManager : UnityEngine.MonoBehaviour
    {
        public UnityEngine.GameObject[] examples;
        public Text txt;

        private int _exampleId;
        public int ExampleId
        {
            get { return _exampleId; }
            set {
                // Stepping past either end stays on the first or last example rather than
                // wrapping.
                _exampleId = UnityEngine.Mathf.Clamp(value, 0, examples.Length - 1);
                txt.text = (_exampleId + 1).ToString();
                for (int k = 0; k < examples.Length; k++)
                {
                    // Deactivates every other example, so only the chosen one is active.
                    examples[k].SetActive(k == _exampleId);
                }
            }
        }

        private static UIManager _instance;
        public static UIManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Searched again only when the cached reference is null or destroyed.
                    _instance = FindObjectOfType<UIManager>();
                }
                return _instance;
            }
        }

        public void ChangeExample(bool next)
        {
            if (next)
            {
                // Goes through the setter, so clamping, label and activation all update.
                ExampleId++;
            } else
            {
                ExampleId--;
            }
        }
    }
}
