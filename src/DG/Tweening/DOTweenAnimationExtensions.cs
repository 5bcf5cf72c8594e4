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
		/// <para>この型変数 Tは、あなたが「このメソッドは任意の型 <T> に対応しますよ」と宣言するために必要です。</para>
		/// <para> C#のジェネリックメソッドのルールであり、型安全性を保つための明示的な宣言です。</para>
		/// </summary>
		/// <returns>指定したコンポーネントのいずれかを継承しているかどうか</returns>
		public static bool IsSameOrSubclassOf<T>(this Component t) => t is T;
    }
}
