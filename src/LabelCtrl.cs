/*
 * Makes the attached Text fade to transparent over 0.2 s, restarting four times, which is about
 * 0.8 s of blinking. setTextNull then clears the parent InputField's text and restores a grey
 * colour, while setTextNull2 clears this Text and makes it black. A Text is needed on this object,
 * and setTextNull also needs an InputField on the parent.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LabelCtrl : MonoBehaviour {

    public void playFadeAnimation()
    {
        GetComponent<Text>().DOFade(0, 0.2f).SetLoops(4).SetEase(Ease.Linear).OnComplete(setTextNull);
    }
    private void setTextNull()
    {
        transform.parent.GetComponent<InputField>().text = string.Empty;
        GetComponent<Text>().color= new Color(0.6078f, 0.6078f, 0.6078f); 
    }
    public void playFadeAnimation2()
    {
        GetComponent<Text>().DOFade(0, 0.2f).SetLoops(4).SetEase(Ease.Linear).OnComplete(setTextNull2);
    }
    private void setTextNull2()
    {
        GetComponent<Text>().text = string.Empty;
        GetComponent<Text>().color = Color.black;
    }
}
