using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data asset listing the lines of one character's stories, each story's lines together and in order.
/// </summary>
public class Entity_eventData1 : ScriptableObject {
	[Serializable] public class Param {

		/// <summary> イベント番号(1から) </summary>
		public double	eventID;
		/// <summary> 顔 </summary>
		public string	face;
		/// <summary> しゃべる人 </summary>
		public string	talker;
		/// <summary> メッセージ </summary>
		public string	message;
	}

	public List<Param>	param = new List<Param> ();
}
