/*
 * Renders a digit string by cloning, for each digit, the template sprite at that index and laying
 * the clones in a row; setting Text rebuilds the row, and Start applies the inspector text once.
 */
using UnityEngine;

public class PictureNumber : MonoBehaviour {
    public UISprite[] mNumSprites ;
    public string text;
    private string _text;
    public float wordSpacing = 60f;
    // Use this for initialization
    void Start () {
        Text = text;
    }

    public string Text
    {
        get { return _text; }
        set
        {
            _text = value;
            init();
        }
    }

    private void init()
    {   
        UISprite[] srcSprites = this.GetComponentsInChildren<UISprite>();
        foreach (UISprite sp in srcSprites)
        {
            // Old clones are found by their "_PictureNumber" name; Destroy takes effect at the end
            // of the frame.
            if (sp.name == "_PictureNumber")
                Destroy(sp.gameObject);
        }

        for (int i = 0; i < _text.Length; ++i)
        {
            // Every character must be a digit from 0 to 9 that indexes mNumSprites; "42" places
            // clones of templates 4 and 2 at x 0 and at wordSpacing.
            int digit = int.Parse(_text[i].ToString());
            GameObject clone = Instantiate(mNumSprites[digit].gameObject) as GameObject;
            clone.name = "_PictureNumber";
            clone.SetActive(true);
            clone.transform.parent = this.transform;
            clone.transform.localScale = mNumSprites[digit].transform.localScale;
            clone.transform.localRotation = Quaternion.Euler(Vector3.zero);
            Vector3 pos = Vector3.zero;
            pos.x = i * wordSpacing;
            clone.transform.localPosition = pos;
        }
    }
}
