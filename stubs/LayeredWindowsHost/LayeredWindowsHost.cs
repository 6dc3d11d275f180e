// Stand-in for a part of the Windows host that Mono's X11 driver lacks: windows made see-through
// by a transparency key (Form.TransparencyKey, layered windows on Windows). It starts the program
// (PresentationMode.exe, in an application domain of its own, so that the program is still the
// entry assembly) and, whenever such a form of the program has been invalidated, moved or resized,
// gives its X windows the shape of the pixels not painted in the key colour (X Shape extension),
// so the screen shows through the rest. It also hands a second start on the same display to the
// running process, where the program's single-instance check (a named mutex) can see the first.
// Usage: mono LayeredWindowsHost.exe [program arguments]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace LayeredWindowsHost
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			string program = Path.Combine(baseDirectory, "PresentationMode.exe");
			// Windows' named mutexes reach across processes, Mono's don't: a start while the program
			// runs on this display is handed to the running process, where the program's own
			// single-instance check sees its mutex.
			string portFile = Path.Combine(Path.GetTempPath(), "PresentationMode-" + Environment.UserName + "-" + (Environment.GetEnvironmentVariable("DISPLAY") ?? string.Empty).Replace(':', '_') + ".port");
			try
			{
				using (TcpClient client = new TcpClient("127.0.0.1", int.Parse(File.ReadAllText(portFile))))
				{
					return 0;
				}
			}
			catch (Exception)
			{
			}
			AppDomain domain = AppDomain.CreateDomain("PresentationMode", null, new AppDomainSetup { ApplicationBase = baseDirectory, ConfigurationFile = program + ".config" });
			domain.DoCallBack(KeyShapes.Install);
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			File.WriteAllText(portFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
			Thread starts = new Thread(delegate() {
				while (true)
				{
					listener.AcceptTcpClient().Close();
					Thread start = new Thread(delegate() { domain.ExecuteAssembly(program, args); });
					start.SetApartmentState(ApartmentState.STA);
					start.Start();
				}
			});
			starts.IsBackground = true;
			starts.Start();
			return domain.ExecuteAssembly(program, args);
		}
	}

	public static class KeyShapes
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct XRectangle
		{
			public short X, Y;
			public ushort Width, Height;
		}

		[DllImport("libX11")]
		private static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11")]
		private static extern int XFlush(IntPtr display);
		[DllImport("libX11")]
		private static extern int XFree(IntPtr data);
		[DllImport("libX11")]
		private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
		[DllImport("libXext.so.6")]
		private static extern void XShapeCombineRectangles(IntPtr display, IntPtr window, int kind, int x, int y, XRectangle[] rectangles, int count, int operation, int ordering);

		private const int ShapeBounding = 0;
		private const int ShapeSet = 0;
		private const int Unsorted = 0;

		private static IntPtr _Display;
		private static HashSet<Control> _Watched = new HashSet<Control>();
		private static HashSet<Form> _Dirty = new HashSet<Form>();
		private static bool _Shaping;

		public static void Install()
		{
			Application.Idle += OnIdle;
		}

		private static void OnIdle(object sender, EventArgs e)
		{
			List<Form> forms = new List<Form>();
			foreach (Form form in Application.OpenForms)
				if (!form.TransparencyKey.IsEmpty && form.Visible && form.IsHandleCreated)
					forms.Add(form);
			foreach (Form form in forms)
			{
				Watch(form, form);
				if (_Dirty.Remove(form))
					Shape(form);
			}
		}

		/// <summary>
		/// A form is shaped again after it or a control on it changed its look or place.
		/// </summary>
		private static void Watch(Form form, Control control)
		{
			if (!_Watched.Add(control))
				return;
			_Dirty.Add(form);
			EventHandler changed = delegate { if (!_Shaping) _Dirty.Add(form); };
			control.Invalidated += delegate { if (!_Shaping) _Dirty.Add(form); };
			control.SizeChanged += changed;
			control.LocationChanged += changed;
			control.VisibleChanged += changed;
			control.ControlAdded += delegate(object sender, ControlEventArgs e) { Watch(form, e.Control); };
			control.Disposed += delegate { _Watched.Remove(control); _Dirty.Remove(form); };
			foreach (Control child in control.Controls)
				Watch(form, child);
		}

		private static void Shape(Form form)
		{
			if (_Display == IntPtr.Zero)
				_Display = XOpenDisplay(IntPtr.Zero);
			int width = form.Width, height = form.Height;
			if (_Display == IntPtr.Zero || width <= 0 || height <= 0)
				return;
			List<XRectangle> rectangles = new List<XRectangle>();
			int key = form.TransparencyKey.ToArgb() & 0xFFFFFF;
			_Shaping = true;
			try
			{
				using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
				{
					form.DrawToBitmap(bitmap, new Rectangle(0, 0, width, height));
					BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
					int[] row = new int[width];
					for (int y = 0; y < height; y++)
					{
						Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, width);
						for (int x = 0; x < width; x++)
						{
							if ((row[x] & 0xFFFFFF) == key)
								continue;
							int start = x;
							while (x < width && (row[x] & 0xFFFFFF) != key)
								x++;
							rectangles.Add(new XRectangle { X = (short)start, Y = (short)y, Width = (ushort)(x - start), Height = 1 });
						}
					}
					bitmap.UnlockBits(data);
				}
			}
			finally
			{
				_Shaping = false;
			}
			// Controls on the form are opaque unless their background is the key colour.
			foreach (Control child in form.Controls)
				if (child.Visible && (child.BackColor.ToArgb() & 0xFFFFFF) != key)
					rectangles.Add(new XRectangle { X = (short)child.Left, Y = (short)child.Top, Width = (ushort)child.Width, Height = (ushort)child.Height });
			XRectangle[] shape = rectangles.ToArray();
			IntPtr window = form.Handle;
			IntPtr root, parent, children;
			int count;
			XShapeCombineRectangles(_Display, window, ShapeBounding, 0, 0, shape, shape.Length, ShapeSet, Unsorted);
			// Mono puts the form's client window inside a window of its own; both get the shape.
			if (XQueryTree(_Display, window, out root, out parent, out children, out count) != 0)
			{
				if (children != IntPtr.Zero)
					XFree(children);
				if (parent != root)
					XShapeCombineRectangles(_Display, parent, ShapeBounding, 0, 0, shape, shape.Length, ShapeSet, Unsorted);
			}
			XFlush(_Display);
		}
	}
}
