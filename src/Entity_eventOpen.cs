using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data asset listing when each story opens; a row with chrID 9 belongs to the main story.
/// </summary>
public class Entity_eventOpen : ScriptableObject {
	[Serializable] public class Param {

		/// <summary> イベント番号(1から) </summary>
		public int	eventID;
		/// <summary> キャラ番号 </summary>
		public int	chrID;
		/// <summary> 必要な満足度 </summary>
		public int	satisfaction;
		/// <summary> 必要な料理 </summary>
		public int	foodID;
		/// <summary> 必要な料理レベル </summary>
		public int	foodLevel;
		/// <summary> 加算するGBポイント </summary>
		public int	addGBPoint;
		/// <summary> メインストーリーに必要なGBポイント </summary>
		public int	needGBPoint;
	}

	public List<Param>	param = new List<Param> ();
}
