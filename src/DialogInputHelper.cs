/*
 * Clears or checks two input fields, focusing the first empty one when validation fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogInputHelper : MonoBehaviour
{
	[SerializeField]
	public InputField Username;

	[SerializeField]
	public InputField Password;

	public void Refresh()
	{
		Username.text = string.Empty;
		Password.text = string.Empty;
	}

	public bool Validate()
	{
		// Whitespace-only usernames fail, but passwords are not trimmed, so spaces alone count as
		// a password.
		var uname=Username.text.Trim().Length>0;
		var pass=Password.text.Length>0;
		if (!uname) {
			Username.Select();
		} else if (!pass) {
			Password.Select();
		}
		return uname && pass;
	}
}
