// Stand-in for the app store's billing service, as a component on each shop button: a click asks the
// store for the product and the store answers. This stand-in always answers unpaid (the purchase
// fails), so nothing is ever granted; only the tests can make it answer paid. Not a real store.
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;

[assembly: InternalsVisibleTo("Tests")]

namespace StandIn
{
	public class StoreButton : MonoBehaviour
	{
		public string productId;
		public UnityEvent onPurchaseComplete = new UnityEvent();
		public UnityEvent onPurchaseFailed = new UnityEvent();

		/// <summary>Set by tests only; no start, setting or run of the game makes the store answer paid.</summary>
		internal static bool answersPaid;

		void OnClick()
		{
			Debug.Log("[Store] purchase " + productId + ": " + (answersPaid ? "paid" : "unpaid"));
			(answersPaid ? onPurchaseComplete : onPurchaseFailed).Invoke();
		}
	}
}
