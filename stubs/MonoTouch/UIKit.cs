// Stand-in for MonoTouch.UIKit (iOS host): no decoding or drawing, an image is its data and scale.
using System.Collections.Generic;
using MonoTouch.Foundation;

namespace MonoTouch.UIKit {
	public class UIImage : NSObject {
		public NSData Data { get; }
		public float Scale { get; }

		UIImage (NSData data, float scale)
		{
			Data = data;
			Scale = scale;
		}

		public static UIImage LoadFromData (NSData data, float scale)
		{
			// The data is stored undecoded here, whereas UIKit decodes it and returns null for
			// data it cannot read.
			return new UIImage (data, scale);
		}
	}

	public class UIImageView : NSObject {
		public UIImage Image { get; set; }
	}

	public enum UIControlState {
		Normal = 0,
		Highlighted = 1 << 0,
		Selected = 1 << 2,
	}

	public class UIButton : NSObject {
		readonly Dictionary<UIControlState, UIImage> images = new Dictionary<UIControlState, UIImage> ();

		public void SetImage (UIImage image, UIControlState forState)
		{
			images [forState] = image;
		}

		public UIImage ImageForState (UIControlState state)
		{
			return images.GetValueOrDefault (state);
		}
	}
}
