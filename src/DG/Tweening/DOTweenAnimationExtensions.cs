/*
 * Adds an extension method on Unity Component that tells whether the component is a T, counting
 * subclasses and implemented interfaces.
 */
using DG.Tweening;
using UnityEngine;
using Algorithm;


namespace DG.Tweening
{
	public static class DOTweenAnimationExtensions
	{
		/// <summary>
		/// コンポーネントが T であるか（派生クラスや実装するインターフェースを含む）
		/// </summary>
		/// <returns>指定したコンポーネントのいずれかを継承しているかどうか</returns>
		public static bool IsSameOrSubclassOf<T>(this Component t) => t is T;
    }
}
