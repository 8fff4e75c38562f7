using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data asset listing the title of each story, by character and event number.
/// </summary>
public class Entity_eventTitle : ScriptableObject {
	[Serializable] public class Param {

		/// <summary> キャラ番号 </summary>
		public double	charID;
		/// <summary> イベント番号(1から) </summary>
		public double	eventID;
		/// <summary> タイトル </summary>
		public string	Title;
	}

	public List<Param>	param = new List<Param> ();
}
