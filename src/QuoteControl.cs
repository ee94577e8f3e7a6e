/*
 * Builds five quotation strings on Awake and shows one chosen at random in this object's GUIText
 * whenever SetQuote is called. Each quote joins its text line or lines to an attribution line
 * indented with leading spaces.
 */
using UnityEngine;

[System.Serializable]
public class QuoteControl : MonoBehaviour
{
    /// <summary>
    /// These fields are public, but any text set in the inspector is overwritten when Awake runs.
    /// </summary>
    public string quote1;
    public string quote2;
    public string quote3;
    public string quote4;
    public string quote5;

    public QuoteControl()
    {
    }

    public void Awake()
    {
        // Two-line quotes join three pieces. The newline ends each text line, and the run of
        // spaces indents the attribution beneath the text.
        quote1 = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(
            "If you want others to be happy, practice compassion.\n",
            "   If you want to be happy, practice compassion.\n"), 
            "                                      - Dalai Lama");
        quote2 = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(
            "We are what we think, all that we are arises with our thoughts.\n",
            "   With our thoughts, we make our world.\n"), 
            "                                      - Buddha");
        // Single-line quotes join only the text and the indented attribution.
        quote3 = Boo.Lang.Runtime.RuntimeServices.op_Addition(
            "A jug fills drop by drop.\n", 
            "                   - Buddha");
        quote4 = Boo.Lang.Runtime.RuntimeServices.op_Addition(
            "He is able who thinks he is able.\n", 
            "                         - Buddha");
        quote5 = Boo.Lang.Runtime.RuntimeServices.op_Addition(
            "Be a lamp unto yourself. Work out your liberation with diligence.\n", 
            "                                                       -Buddha");
    }

    public void Update()
    {
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so quoteIndex is 0 to 4 and every branch
    /// is reachable; adding a quote means raising the 5.
    /// </summary>
    public void SetQuote()
    {
        // Each of the five indices is equally likely, and nothing records the last pick, so the
        // same quote can appear twice in a row.
        int quoteIndex = Random.Range(0, 5);
        if (quoteIndex == 0)
        {
            // Writes to the GUIText component on this object, so SetQuote needs one attached.
            guiText.text = quote1;
        }
        else
        {
            if (quoteIndex == 1)
            {
                guiText.text = quote2;
            }
            else
            {
                if (quoteIndex == 2)
                {
                    guiText.text = quote3;
                }
                else
                {
                    if (quoteIndex == 3)
                    {
                        guiText.text = quote4;
                    }
                    else
                    {
                        if (quoteIndex == 4)
                        {
                            guiText.text = quote5;
                        }
                    }
                }
            }
        }
    }

    public void Main()
    {
    }
}
