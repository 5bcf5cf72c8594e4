/*
 * Stand-in for the payment SDK's Java side, reached through Unity's AndroidJavaObject. Its pay calls
 * answer unpaid: as the SDK's callback does, it sends OnPayResult with
 * "outtradeno|Pay-Failed|amount|tradename" to the TrPayAgencyGo object in a later frame.
 */
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }

		public void Call(string methodName, params object[] args)
		{
			PlayerLoop.Print("pay sdk: " + methodName + " " + string.Join(" ", args));
			if (methodName != "CallPay" && methodName != "AliPay" && methodName != "WxPay") return;
			string message = args[1] + "|Pay-Failed|" + args[2] + "|" + args[0];
			PlayerLoop.Post(() => GameObject.Find("TrPayAgencyGo").SendMessage("OnPayResult", message), 0);
		}
	}
}
