using UnityEngine;

namespace game
{
/// <summary>
/// Error report form: the text typed is sent to the support address by mail, with the game
/// version and the player id.
/// </summary>
public class ReportErrorUI : UIWindow<ReportErrorUI>
{
    public static readonly string[] PREFABS = { "report_error_window" };

    UIInput input;

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);

        GetChild("txt_title").SetText(L.T("Report an error"));
        GetChild("txt_description").SetText(L.T("Describe what went wrong"));
        input = GetChild("input").GetComponent<UIInput>();
        MakeButton("close_btn", CloseSelf);
        GameObject send = MakeButton("send_btn", OnSend);
        send.GetChild("txt_send").SetText(L.T("Send"));
    }

    void OnSend(GameObject go)
    {
        if (string.IsNullOrEmpty(input.value))
            return;
        string subject = System.Uri.EscapeDataString(string.Format("Error report {0} ({1})", Settings.VERSION, G.self.player.id));
        string body = System.Uri.EscapeDataString(input.value);
        Application.OpenURL(string.Format("mailto:{0}?subject={1}&body={2}", Settings.SUPPORT_EMAIL, subject, body));
        CloseSelf();
    }
}
}
