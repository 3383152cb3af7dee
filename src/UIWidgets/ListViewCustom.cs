/*
 * Defines the data for one sample list row and the row component that shows it. SetData copies an
 * item's icon, name and progress into the Image, Text and Progressbar, and item equality compares
 * those same three fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

namespace UIWidgets {
	[Serializable]
	public class ListViewCustomSampleItemDescription
	{
		[SerializeField]
		public Sprite Icon;
		[SerializeField]
		public string Name;
		[SerializeField]
		public int Progress;
		
		/// <summary>
		/// XORs the same three fields Equals compares, so equal items hash equally. A null Icon or
		/// Name counts as 0.
		/// </summary>
		public override int GetHashCode()
		{
		return (Icon==null ? 0 : Icon.GetHashCode()) ^ (Name==null ? 0 : Name.GetHashCode()) ^ Progress;
	}
		
		public override bool Equals(System.Object obj)
		{
			var o = obj as ListViewCustomSampleItemDescription;
			if (o == null)
			{
				return false;
			}
			
			return (Name==o.Name) && (Progress==o.Progress) && (Icon==o.Icon);
		}
	}
	
	public class ListViewCustomSampleComponent : ListViewItem
	{
		[SerializeField]
		public Image Icon;
		
		[SerializeField]
		public Text Text;
		
		[SerializeField]
		public Progressbar Progressbar;
		
		public void SetData(ListViewCustomSampleItemDescription item)
		{
			if (item==null) {
				Icon.sprite = null;
				Text.text = string.Empty;
				Progressbar.Value = 0;
			} else {
				Icon.sprite = item.Icon;
				Text.text = item.Name;
				Progressbar.Value = item.Progress;
			}
			
			// Resizes the Image to the pixel size of its sprite.
			Icon.SetNativeSize();
			
			// With no sprite, the image is made fully transparent instead of drawing a plain white
			// box.
			Icon.color = (item==null || item.Icon==null) ? new Color(0f,0f,0f,0f) : Color.white;
		}
	}
}
