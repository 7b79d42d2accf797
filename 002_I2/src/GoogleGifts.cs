/*
 * Lets the player send a Google Play gift request and rewards accepted incoming gifts with points.
 * Start subscribes to the send result and to the pending-requests event. A pending request opens a
 * yes/no dialog, and choosing yes subscribes to the accepted event and opens Google Play's accept
 * dialog. Each accepted gift adds one to the gift count and 1000 points through PlayerPrefsLogic,
 * and OnDestroy detaches the handlers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnionAssets.FLE;

public class GoogleGifts : MonoBehaviour
{
    private const string GIFT_ID = "PointsPackage";
    public Texture2D giftIcon;

    // Use this for initialization
    void Start()
    {

        SA_Singleton<GooglePlayManager>.instance.addEventListener("send_gift_result_received", OnGiftResult);
        GooglePlayManager.ActionPendingGameRequestsDetected += OnPendingGiftsDetected;


    }

    public void SendGiftRequest()
    {

        // Sends one gift carrying the icon and a localized label; GIFT_ID tags it as the points
        // package.
        SA_Singleton<GooglePlayManager>.instance.SendGiftRequest(GPGameRequestType.TYPE_GIFT, 1, giftIcon, "Bonus 1000 IRR " + I2.Loc.ScriptLocalization.Get("Points"), GIFT_ID);
    }

    void OnGiftResult(CEvent e)
    {
        GooglePlayGiftRequestResult result = e.data as GooglePlayGiftRequestResult;
        // Result codes are compared by their string names; anything other than OK or canceled
        // shows the not-sent toast.
        if (result.code.ToString() == "RESULT_OK")
        {
            AndroidToast.ShowToastNotification(I2.Loc.ScriptLocalization.Get("GiftWasSend"));
        }
        else if (result.code.ToString() == "RESULT_CANCELED")
        {
            AndroidToast.ShowToastNotification(I2.Loc.ScriptLocalization.Get("Canceled"));
        }
        else
        {
            AndroidToast.ShowToastNotification(I2.Loc.ScriptLocalization.Get("GiftWasntSend"));
        }
    }

    void OnPendingGiftsDetected(List<GPGameRequest> requests)
    {

        AndroidDialog dialog = AndroidDialog.Create(I2.Loc.ScriptLocalization.Get("PendingGiftsDetected"), I2.Loc.ScriptLocalization.Get("DoYouWantToTakeALook"));
        // The dialog's complete event carries the chosen button; the requests list itself is not
        // read here.
        dialog.addEventListener("complete", OnPromtGiftDialogClose);



    }

    void OnPromtGiftDialogClose(CEvent e)
    {
        (e.dispatcher as AndroidDialog).removeEventListener("complete", OnPromtGiftDialogClose);

        AndroidDialogResult result = (AndroidDialogResult)e.data;

        if (result.Equals(AndroidDialogResult.YES))
        {
            // Subscribing only after YES, and unsubscribing in the handler, ties the reward to
            // this one accept dialog.
            GooglePlayManager.ActionGameRequestsAccepted += OnGameRequestAccepted;
            SA_Singleton<GooglePlayManager>.instance.ShowRequestsAccepDialog();
        }
    }


    void OnGameRequestAccepted(List<GPGameRequest> gifts)
    {
        GooglePlayManager.ActionGameRequestsAccepted -= OnGameRequestAccepted;

        int count;

        foreach (GPGameRequest gift in gifts)
        {
            count = PlayerPrefsLogic.addGiftsAmount(1);
            PlayerPrefsLogic.addPlayerPoints(1000);
        }

        // For example, three accepted gifts add 3000 points, and the toast reads Bonus 3000
        // followed by the localized Points text.
        AndroidToast.ShowToastNotification("Bonus " + (gifts.Count * 1000).ToString() + I2.Loc.ScriptLocalization.Get("Points"));
    }

    void OnDestroy()
    {

        // The static events are left in any case; only the listener needs a manager instance.
        GooglePlayManager.ActionPendingGameRequestsDetected -= OnPendingGiftsDetected;
        GooglePlayManager.ActionGameRequestsAccepted -= OnGameRequestAccepted;
        if (SA_Singleton<GooglePlayManager>.HasInstance)
        {
            SA_Singleton<GooglePlayManager>.instance.removeEventListener("send_gift_result_received", OnGiftResult);
        }

    }



}
