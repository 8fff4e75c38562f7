using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data asset listing dishes; the row index is the food id.
/// </summary>
public class Entity_foodParam : ScriptableObject {
	[Serializable] public class Param {

		/// <summary> 料理ID </summary>
		public int	ID;
		/// <summary> 料理名 </summary>
		public string	NAME;
		/// <summary> 料理の説明 </summary>
		public string	EXPLAIN;
		/// <summary> 作るのに必要な料理名 </summary>
		public string	NEED_FOOD;
		/// <summary> 必要な料理のレベル </summary>
		public int	NEED_LVL;
		/// <summary> ランク(1から) </summary>
		public int	RANK;
		/// <summary> 費用 </summary>
		public int	COST;
		/// <summary> 売上 </summary>
		public int	REVENUE;
		/// <summary> 消費ライフ </summary>
		public int	LIFE;
		/// <summary> 一度に作れる数 </summary>
		public int	NUM;
		/// <summary> 調理時間 </summary>
		public float	TIME;
		/// <summary> 種類 </summary>
		public string	TYPE;
	}

	public List<Param>	param = new List<Param> ();
}
