using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data asset of UI text rows grouped into named sheets; each row pairs an ID with Japanese and
/// Chinese strings, an integer length for each, and a comment.
/// </summary>
public class Entity_LocalizeUI : ScriptableObject {
	[Serializable]	public class Param {

		/// <summary> シート名 </summary>
		public string	ID;
		/// <summary> 項目：カード名(JPN) </summary>
		public string	JPN;
		/// <summary> 項目：カード名(JPN) </summary>
		public int	JPN_LENGTH;
		/// <summary> 項目：カード名(CN) </summary>
		public string	CN;
		/// <summary> 項目：カード名(CN) </summary>
		public int	CN_LENGTH;
		public string	COMMENT;
	}

	[Serializable]	public class Sheet {
		public string name = string.Empty;
		public List<Param>	list = new List<Param> ();
	}

	public List<Sheet> sheets = new List<Sheet>();
}
