namespace EtiVo.Web.Controls
{
	using System.Web.UI.Design;

	/// <summary>
	/// ControlDesigner class for a PNGImageButton.... used during design time to render
	/// the design time HTML.  Calls the public method setBrowserType before 
	/// calling the base.GetDesignTimeHtml().  setBrowserType is defined in the PNGImageButton
	/// class file.  This prevents an error of trying to read bc.version in the 
	/// .getBrowserType() function due to bc being null at design-time.
	/// </summary>
	public class PNGImageButtonDesigner : ControlDesigner
	{
		/// <summary>
		/// Overriden GetDesignTimeHtml() method used to render control while in the designer.
		/// </summary>
		public override string GetDesignTimeHtml()
		{
			// Forcing type 0 before the base call avoids getBrowserType, which needs a live
			// request that the designer lacks.
			PNGImageButton img = (PNGImageButton)base.Component;
			if(img != null)
			{
				img.setBrowserType(0);
			}
			return base.GetDesignTimeHtml();
		}
	}// end of class PNGImageButtonDesigner
}
