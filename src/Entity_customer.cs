using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Data asset listing customers, each with a name, image number, favourite-food ids, a week string,
/// an entry customer number, a talk number, a description, a spawn weight and a child flag.
/// </summary>
public class Entity_customer : ScriptableObject {
	[Serializable] public class Param {

		/// <summary> お客様の名前 </summary>
		public string	name;
		/// <summary> お客様のImageNo </summary>
		public int	imageID;
		/// <summary> 好きな料理 </summary>
		public int[]	favFood;
		/// <summary> 来る曜日 </summary>
		public string	week;
		/// <summary> 起点となる客番 </summary>
		public int	entryCustomer;
		/// <summary> お客様と話す番号 </summary>
		public int	talkNumber;
		/// <summary> お客様の説明 </summary>
		public string	explain;
		/// <summary> 出現重み </summary>
		public int	weight;
		/// <summary> 子供フラグ </summary>
		public bool	isChild;
	}

	/// <summary>
	/// The spawn weight is an integer weight, like those that RandomEntry turns into proportional
	/// pick chances.
	/// </summary>
	public List<Param>	param = new List<Param> ();
}
