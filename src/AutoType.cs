/*
 * Replays a GUIText's text as if it were being typed. Start saves the text and clears it, then a
 * coroutine appends one character every letterPause seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AutoType : MonoBehaviour
{
public float letterPause;

private object word;

public AutoType()
{
letterPause = 0.2f;
}

public virtual IEnumerator TypeText()
{
foreach (var letter in word.ToString().ToCharArray())
{
// With "Hi" and 0.2, H appears at once and i appears 0.2 s later.
guiText.text += letter;
yield return new WaitForSeconds(letterPause);
}
}

public virtual void Start()
{
word = guiText.text;
guiText.text = string.Empty;
StartCoroutine(TypeText());
}

public virtual void Main()
{
}

}
