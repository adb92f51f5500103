using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Linq;

namespace Translator.HotKeys {
	class MessageFilter : IMessageFilter, IDisposable {
		private Dictionary<short, HotKey> IdToHotKey = new Dictionary<short, HotKey>();
		private Dictionary<HotKey, short> HotKeyToId = new Dictionary<HotKey, short>();

		[DllImport("user32", EntryPoint = "RegisterHotKey", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int RegisterHotKey(IntPtr Hwnd, int ID, int Modifiers, int Key);
		[DllImport("user32", EntryPoint = "UnregisterHotKey", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int UnregisterHotKey(IntPtr Hwnd, int ID);

		[DllImport("kernel32", EntryPoint = "GlobalAddAtomA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern short GlobalAddAtom(string IDString);
		[DllImport("kernel32", EntryPoint = "GlobalDeleteAtom", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern short GlobalDeleteAtom(short Atom);

		private const int WM_HOTKEY = 0x0312;

		private HotKeyEventHandler hotKeyHandlers;
		public event HotKeyEventHandler HotKey {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				hotKeyHandlers += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				hotKeyHandlers -= value;
			}
		}

		public short RegisterHotKey(HotKey hk) {
			// The atom created from the hot key's text serves as the registration id and is
			// deleted again on unregister.
			short id = GlobalAddAtom(hk.ToString());

			// A zero window handle ties the hot key to the calling thread, so WM_HOTKEY arrives
			// through the message loop that PreFilterMessage sees.
			// A key combination taken by another application fails here; the atom is released and
			// the failure goes to the caller.
			if (RegisterHotKey(IntPtr.Zero, id, hk.Modifiers.value, (int)hk.Key) == 0) {
				int error = Marshal.GetLastWin32Error();
				GlobalDeleteAtom(id);
				throw new Win32Exception(error);
			}

			// Both maps are kept in step; registering the same hot key twice throws here because
			// Dictionary.Add rejects duplicate keys.
			IdToHotKey.Add(id, hk);
			HotKeyToId.Add(hk, id);

			return id;
		}

		public void UnregisterHotKey(HotKey hk) {
			// Throws KeyNotFoundException if the hot key was never registered.
			short id = HotKeyToId[hk];

			UnregisterHotKey(IntPtr.Zero, id);

			HotKeyToId.Remove(hk);
			IdToHotKey.Remove(id);
			GlobalDeleteAtom(id);
		}

		public bool PreFilterMessage(ref Message m) {
			if (m.Msg == WM_HOTKEY) {
				short id = (short)m.WParam;

				if (hotKeyHandlers != null) {
					try {
						// Only an id missing from the map is reported here; an exception from a
						// handler goes on to the message loop.
						hotKeyHandlers(this, IdToHotKey[id]);
					} catch (KeyNotFoundException) {
						Console.WriteLine("Not Registered HotKey event!");
					}
					
				}
			}

			// Returning false lets the message continue to normal dispatch even after handlers
			// ran.
			return false;
		}

		// A zero-handle hot key can be unregistered only by the thread that registered it, so the
		// owner disposes the filter there; a finalizer would run on the finalizer thread.
		public void Dispose() {
			while(HotKeyToId.Keys.Count > 0)
				this.UnregisterHotKey(HotKeyToId.Keys.First());
		}
	}
}
