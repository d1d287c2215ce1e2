/*
 * After a 0.04-second pause, appends the message to the text box one character every 0.04 seconds.
 * It keeps any existing text instead of replacing it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Typer : MonoBehaviour {
	
	public Text textBox;
    public string message;
	
    void Start()
    {
        StartCoroutine(Typers(message, textBox));
	}

    public IEnumerator Typers(string instruction, Text textBox1)
    {
        yield return new WaitForSeconds(0.04f);
        foreach (char letter in instruction.ToCharArray())
        {
            textBox1.text += letter;
            yield return new WaitForSeconds(0.04f);
        }
    }
	
	
}
