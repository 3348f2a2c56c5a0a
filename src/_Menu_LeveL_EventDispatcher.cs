using System;

/// <summary>
/// Menu events by id: Show(0) follows a menu camera change, Update(id) a change of the value
/// whose texts listen on that id (1 health, 3 nitro, 7 cash, 8 shield).
/// </summary>
public static class _Menu_LeveL_EventDispatcher
{
    public static Action<int> ShowHandler;
    public static Action<int> HideHandler;
    public static Action<int> UpdateHandler;

    public static void Show(int id)
    {
        if (ShowHandler != null)
            ShowHandler(id);
    }

    public static void Update(int id)
    {
        if (UpdateHandler != null)
            UpdateHandler(id);
    }
}
