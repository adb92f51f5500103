/*
 * Callback type MessageFilter invokes with itself as sender and the registered HotKey whose
 * WM_HOTKEY arrived.
 */
namespace Translator.HotKeys {
    delegate void HotKeyEventHandler(object sender, HotKey e);
}
