/*
 * Lazily created persistent singleton that checks the permission to write to external storage and,
 * when it is missing, asks the user through a dialog before requesting it.
 */
using UnityEngine;

public class PermisstionsMgr : MonoBehaviour
{
	public PermisstionsMgr()
	{
	}

    static PermisstionsMgr m_instance = null;

    static public PermisstionsMgr Instance
    {
        get
        {
            if (null == m_instance)
            {
                GameObject instanceParent = new GameObject("PermisstionsMgr");
                DontDestroyOnLoad(instanceParent);

                m_instance = instanceParent.AddComponent<PermisstionsMgr>();
            }

            return m_instance;
        }
    }

    void Awake()
    {
        // Subscribed once, when the singleton is created; the handler receives the outcome of the
        // request made in RequestPermission.
        PermissionsManager.ActionPermissionsRequestCompleted += HandleActionPermissionsRequestCompleted;
    }

    public bool CheckPermission()
    {
        bool isSucessPermissions = PermissionsManager.IsPermissionGranted(AN_Permission.WRITE_EXTERNAL_STORAGE);

        // Returns false at once while the dialog is still open; the request follows only a YES
        // answer and runs asynchronously, so callers must check again later.
        if(!isSucessPermissions)
        {
            var dialog = AndroidDialog.Create(
                string.Empty,
                XcSingleton<TableMgr>.Instance.stringTable.GetText(1),
                XcSingleton<TableMgr>.Instance.stringTable.GetText(2),
                XcSingleton<TableMgr>.Instance.stringTable.GetText(3));
            dialog.ActionComplete += RequestPermission;

            return false;
        }

        return true;
    }

    public void RequestPermission(AndroidDialogResult _result)
    {
        // Any answer other than YES closes the dialog without a request, and the next
        // CheckPermission shows the dialog again.
        if (_result == AndroidDialogResult.YES)
        {
            PermissionsManager.Instance.RequestPermissions(new AN_Permission[] { AN_Permission.WRITE_EXTERNAL_STORAGE });
        }
    }

    void HandleActionPermissionsRequestCompleted(AN_GrantPermissionsResult res)
    {
    }
}
