// Stand-in for the Android platform (Sceneform binding): Google.AR.Sceneform.Rendering. Nothing is rendered on this
// device: materials keep their parameters, renderables keep their materials, shape and view, and the factories
// complete their futures on the UI loop, as Sceneform completes them on the main thread.

using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Google.AR.Sceneform.Collision;
using Google.AR.Sceneform.Math;
using Java.Util.Concurrent;

namespace Google.AR.Sceneform.Rendering
{
	/// <summary>A colour as four floats, red, green, blue and alpha, from 0 to 1.</summary>
	[Register ("com/google/ar/sceneform/rendering/Color", DoNotGenerateAcw = true)]
	public partial class Color : Java.Lang.Object
	{
		public Color ()
			: this (1f, 1f, 1f, 1f)
		{
		}

		public Color (float r, float g, float b)
			: this (r, g, b, 1f)
		{
		}

		public Color (float r, float g, float b, float a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}

		/// <summary>The colour of an ARGB value.</summary>
		public Color (int argb)
			: this (((argb >> 16) & 0xff) / 255f, ((argb >> 8) & 0xff) / 255f, (argb & 0xff) / 255f, ((argb >> 24) & 0xff) / 255f)
		{
		}

		public float R { get; set; }

		public float G { get; set; }

		public float B { get; set; }

		public float A { get; set; }

		public override string ToString () => string.Format (System.Globalization.CultureInfo.InvariantCulture, "[r={0}, g={1}, b={2}, a={3}]", R, G, B, A);
	}

	/// <summary>How a surface looks: its named parameters.</summary>
	[Register ("com/google/ar/sceneform/rendering/Material", DoNotGenerateAcw = true)]
	public partial class Material : Java.Lang.Object
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();

		internal Material ()
		{
		}

		public void SetFloat4 (string name, Color color) => parameters [name] = new Color (color.R, color.G, color.B, color.A);
	}

	/// <summary>Makes plain coloured materials.</summary>
	[Register ("com/google/ar/sceneform/rendering/MaterialFactory", DoNotGenerateAcw = true)]
	public partial class MaterialFactory : Java.Lang.Object
	{
		public const string MaterialColor = "color";

		MaterialFactory ()
		{
		}

		public static CompletableFuture MakeOpaqueWithColor (Context context, Color color) => Make (color);

		public static CompletableFuture MakeTransparentWithColor (Context context, Color color) => Make (color);

		static CompletableFuture Make (Color color)
		{
			var material = new Material ();
			material.SetFloat4 (MaterialColor, color);
			var future = new CompletableFuture ();
			UiLoop.Post (() => future.Complete (material));
			return future;
		}
	}

	/// <summary>Something a node shows: its materials and the shape rays can hit.</summary>
	[Register ("com/google/ar/sceneform/rendering/Renderable", DoNotGenerateAcw = true)]
	public abstract partial class Renderable : Java.Lang.Object
	{
		readonly List<Material> materials = new List<Material> { null };

		private protected Renderable ()
		{
		}

		/// <summary>The material of the first submesh.</summary>
		public Material Material {
			get => materials [0];
			set => materials [0] = value;
		}

		public void SetMaterial (int submeshIndex, Material material)
		{
			if (submeshIndex < 0 || submeshIndex >= materials.Count)
				throw new Java.Lang.IllegalArgumentException ("submeshIndex is out of range: " + submeshIndex);
			materials [submeshIndex] = material;
		}

		public bool ShadowCaster { get; set; } = true;

		public bool ShadowReceiver { get; set; } = true;

		/// <summary>The shape rays can hit, in the space of the node that shows this.</summary>
		public Box CollisionShape { get; set; }
	}

	/// <summary>A 3D model.</summary>
	[Register ("com/google/ar/sceneform/rendering/ModelRenderable", DoNotGenerateAcw = true)]
	public partial class ModelRenderable : Renderable
	{
		internal ModelRenderable ()
		{
		}

		[Register ("com/google/ar/sceneform/rendering/ModelRenderable$Builder", DoNotGenerateAcw = true)]
		public sealed partial class Builder : Java.Lang.Object
		{
			public Builder ()
			{
			}
		}
	}

	/// <summary>An Android view shown in the scene.</summary>
	[Register ("com/google/ar/sceneform/rendering/ViewRenderable", DoNotGenerateAcw = true)]
	public partial class ViewRenderable : Renderable
	{
		ViewRenderable (View view) => View = view;

		public View View { get; }

		public static Builder InvokeBuilder () => new Builder ();

		[Register ("com/google/ar/sceneform/rendering/ViewRenderable$Builder", DoNotGenerateAcw = true)]
		public sealed partial class Builder : Java.Lang.Object
		{
			Context context;
			int layoutResId;
			View view;

			internal Builder ()
			{
			}

			public Builder SetView (Context context, int resourceId)
			{
				this.context = context;
				layoutResId = resourceId;
				view = null;
				return this;
			}

			public Builder SetView (Context context, View view)
			{
				this.context = context;
				this.view = view;
				layoutResId = 0;
				return this;
			}

			/// <summary>A future of the renderable, with its view inflated from the layout, completed on the UI loop.</summary>
			public CompletableFuture Build ()
			{
				if (context == null)
					throw new Java.Lang.IllegalStateException ("ViewRenderable must have a source.");
				var future = new CompletableFuture ();
				var source = view;
				var from = context;
				int layout = layoutResId;
				UiLoop.Post (() => {
					var shown = source ?? LayoutInflater.From (from).Inflate (layout, null);
					future.Complete (new ViewRenderable (shown));
				});
				return future;
			}
		}
	}

	/// <summary>Makes simple shapes.</summary>
	[Register ("com/google/ar/sceneform/rendering/ShapeFactory", DoNotGenerateAcw = true)]
	public partial class ShapeFactory : Java.Lang.Object
	{
		ShapeFactory ()
		{
		}

		/// <summary>A box of the size, centred on center, with the material; rays hit it as that box.</summary>
		public static ModelRenderable MakeCube (Vector3 size, Vector3 center, Material material)
		{
			var cube = new ModelRenderable { CollisionShape = new Box (size, center) };
			cube.SetMaterial (0, material);
			return cube;
		}
	}
}
