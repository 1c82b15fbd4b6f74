/*
 * Polls rewarded-video readiness once a second while enabled, and also reacts at once to the Ready
 * and Closed ad events.
 */
using UnityEngine;

/// <summary>
/// Shows the add-energy texture, and lets its collider take taps, only while a rewarded video is ready.
/// </summary>
public class MenuAddEnergyButton : MonoBehaviour
{
    UITexture button;
    Collider buttonCollider;
    Color color;
    bool closed;
    bool success;

    void Start()
    {
        button = GetComponent<UITexture>();
        buttonCollider = GetComponent<BoxCollider>();
        color = Color.white;
        Subscribe();

        CheckButton();

        // OnEnable runs before Start and may already have started the repeat; the IsInvoking check
        // keeps it from starting twice.
        if (!IsInvoking("CheckButton"))
        {
            InvokeRepeating("CheckButton", 0.0f, 1.0f);
        }
    }

    void CheckButton()
    {
        if (AMEvents.Ad.RewardedVideo.IsReady())
        {
            button.enabled = true;
            buttonCollider.enabled = true;
        }
        else
        {
            button.enabled = false;
            buttonCollider.enabled = false;
        }
    }

    /// <summary>
    /// Ready enables the button straight away instead of waiting up to a second for the next poll.
    /// </summary>
    void SetButtonActive() { button.enabled = true; buttonCollider.enabled = true; }


    void Subscribe()
    {
        AMEvents.Ad.RewardedVideo.Ready += SetButtonActive;
        AMEvents.Ad.RewardedVideo.Closed += onClosed;
        AMEvents.Ad.RewardedVideo.Success += onSuccess;
    }
    void UnSubscribe()
    {
        AMEvents.Ad.RewardedVideo.Ready -= SetButtonActive;
        AMEvents.Ad.RewardedVideo.Closed -= onClosed;
        AMEvents.Ad.RewardedVideo.Success -= onSuccess;
    }

    void OnDestroy()
    {
        UnSubscribe();
    }

    void OnEnable()
    {
        if (!IsInvoking("CheckButton"))
        {
            InvokeRepeating("CheckButton", 0.0f, 1.0f);
        }
    }

    /// <summary>
    /// Disabling stops the poll, and OnEnable starts it again with no delay.
    /// </summary>
    void OnDisable()
    {
        if (IsInvoking("CheckButton"))
        {
            CancelInvoke("CheckButton");
        }
    }


    /// <summary>
    /// After a video closes, readiness is checked again, so the button hides if no new video is
    /// ready.
    /// </summary>
    void onClosed()
    {
        Handheld.Vibrate();
        success = true;
        if (success)
        {
            CheckButton();
        }
    }

    void onSuccess(int temp)
    {
        success = true;
    }
}
