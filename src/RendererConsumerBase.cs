/*
 * Keeps a list of plug-in factories guarded by a mutex, with the location starting at Top.
 * RenderExternal asks each factory for a renderer while holding the lock, then renders after
 * releasing it. Only renderers whose location equals the consumer's current location write output.
 * That output is wrapped in one table row and cell, opened before the first match. Every created
 * renderer is disposed and told whether it was skipped.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System.Web.UI;
	using System.Threading;
	using System.Collections;

	public class RendererConsumerBase: IPlugInConsumer
	{
		private System.Collections.ArrayList renderers;
		private RenderLocation currentLocation;

		private System.Threading.Mutex padLock;

		public RendererConsumerBase()
		{
			renderers = new System.Collections.ArrayList();
			currentLocation = RenderLocation.Top;
			padLock = new Mutex();
		}

		public virtual RenderLocation Location
		{
			get
			{
				return(currentLocation);
			}
			set
			{
				currentLocation = value;
			}
		}

		void IPlugInConsumer.AddFactory(IPlugInFactory factoryImpl)
		{
			try
			{
				Lock();
				renderers.Add(factoryImpl);
			}
			finally
			{
				Unlock();
			}
		}

		void IPlugInConsumer.RemoveFactory(IPlugInFactory factoryImpl)
		{
			try
			{
				Lock();
				renderers.Remove(factoryImpl);
			}
			finally
			{
				Unlock();
			}
		}

		public virtual void RenderExternal(HtmlTextWriter output)
		{
			bool bFirst = true;

			IPlugInRender[] renderers_clone;
			int nRenderers;
			int i;

			try
			{
				Lock();

				nRenderers = renderers.Count;
				// Renderers are created while the list is locked, so adds and removes cannot
				// change it mid-copy; rendering below runs outside the lock.
				renderers_clone = new IPlugInRender[nRenderers];
				for (i = 0; i < nRenderers; i ++)
					renderers_clone[i] = ((IPlugInFactory)(renderers[i])).CreateExternalRenderer();
			}
			finally
			{
				Unlock();
			}

			for (i = 0; i < nRenderers; i ++)
			{
				IPlugInRender renderer_item = null;
				try
				{
					renderer_item = renderers_clone[i];
				}
				catch(System.NullReferenceException)
				{
				}

				if (renderer_item != null)
				{
					bool bSkip = !(renderer_item.Location == currentLocation);
					if (!bSkip)
					{
						// The row and cell are opened only before the first match; with no match
						// nothing at all is written.
						if (bFirst)
						{
							output.Write("<tr><td style=\"height: 1%\">");
							
							bFirst = false;
						}
						renderer_item.Render(output);
					}
					// Dispose runs for matched and skipped renderers alike, with true for those
					// that did not render.
					renderer_item.Dispose(bSkip);
					renderer_item = null;
				}
			}

			if (!bFirst)
			{
				output.Write("</td></tr>");
			}
		}

		internal int Count
		{
			get
			{
				// Reads the list without taking the mutex.
				return(renderers.Count);
			}
		}

		internal IPlugInFactory GetFactoryByIndex(int index)
		{
			IPlugInFactory result;

			try
			{
				Lock();

				result = (IPlugInFactory)renderers[index];
			}
			finally
			{
				Unlock();
			}		
			
			return(result);
		}

		private void Lock()
		{
			padLock.WaitOne();
		}

		private void Unlock()
		{
			padLock.ReleaseMutex();
		}
	}
}
