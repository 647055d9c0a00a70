/*
 * Loops a radial fill from empty to full and back, one second each way, flipping the fill
 * direction at every turn; disabling the object kills the tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LoadingAnimation : MonoBehaviour {
    public Image image;

    private Tween tween;
	// Use this for initialization
	void OnEnable () {
        image.fillAmount = 0;
        image.fillClockwise = true;

        tween = image.DOFillAmount(1, 1f).SetRelative().SetLoops(-1, LoopType.Yoyo)
            .OnStepComplete(SwitchOrder);
	}

    void SwitchOrder()
    {
        image.fillClockwise = !image.fillClockwise;
    }

    void OnDisable()
    {
        tween.Kill();
    }
}
