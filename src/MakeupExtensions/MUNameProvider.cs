using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using EFCore;

namespace WpfControls.MakeupExtensions
{
	/// <summary>
	/// Display name provider which appends UOM symbol to the name
	/// </summary>
	public class MUNameProvider : MarkupExtension
	{
		private BindingExpression be;
		private static bool? isDesignMode;

		/// <summary>
		/// Initializes a new instance of the <see cref="MUNameProvider"/> class.
		/// </summary>
		public MUNameProvider()
		{
			// The static event keeps this instance reachable and lets it refresh its binding when
			// the unit system changes.
			CoreContext.CurrentUnitSystemChanged += UnitSystemChanged;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MUNameProvider"/> class.
		/// </summary>
		/// <param name="aDomain">The system id of the domain.</param>
		public MUNameProvider(long aDomain)
		{
			CoreContext.CurrentUnitSystemChanged += UnitSystemChanged;
			Domain = aDomain;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MUNameProvider"/> class.
		/// </summary>
		/// <param name="aDomain">The system id of the domain.</param>
		public MUNameProvider(long aDomain, string aContent)
		{
			CoreContext.CurrentUnitSystemChanged += UnitSystemChanged;
			Domain = aDomain;
			Content = aContent;
		}

		/// <summary>
		/// Gets or sets the domain.
		/// </summary>
		public long Domain { get; set; }

		/// <summary>
		/// Gets or sets the content, to which the UOM will be appended
		/// </summary>
		public string Content { get; set; }


		/// <summary>
		/// Handle the unit system changed event
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		public void UnitSystemChanged(object sender, EventArgs e)
		{
			// Nothing to refresh until ProvideValue has created the expression; be holds only the
			// latest one, so only that target is updated.
			if (be != null && be.DataItem != null)
			{
				be.UpdateTarget();
			}
		}

		private object GetDataSource()
		{
			if (CoreContext.CurrentUnitSystem != null)
			{
				return CoreContext.CurrentUnitSystem.Domains.FirstOrDefault(t => t._Domain._SystemId == Domain);
			}
			return null;
		}


		public string DisplayName
		{
			get
			{
				string uom = "???";
				// "???" stays in design mode, with no current unit system, or when Domain has no
				// entry in it.
				if (!IsDesignMode)
				{
					DomainInUS td = null;
					if (CoreContext.CurrentUnitSystem != null)
					{
						td = CoreContext.CurrentUnitSystem.Domains.FirstOrDefault(t => t._Domain._SystemId == Domain);
					}
					if (td != null)
					{
						uom = td._UOM.Symbol;
					}
				}

				if (Content == null)
					return uom;
				// Content "Length ({0})" and symbol "m" give "Length (m)"; Content "Length" gives
				// "Length, m".
				if (Content.Contains("{0}"))
				{
					return string.Format(Content, uom);
				}
				return $"{Content}, {uom}";
			}
		}

		/// <summary>
		/// When implemented in a derived class, returns an object that is provided as the value of the target property for this markup extension.
		/// </summary>
		/// <param name="serviceProvider">A service provider helper that can provide services for the markup extension.</param>
		/// <returns>
		/// The object value to set on the property where the extension is applied.
		/// </returns>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			var provideValueTarget = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
			// Inside a style Setter the extension returns itself, so it is evaluated again for
			// each element the style is applied to.
			if (provideValueTarget.TargetObject is Setter)
			{
				return this;
			}

			// Binding to this instance's DisplayName lets UpdateTarget re-run the getter after a
			// unit system change.
			Binding binding = new Binding(nameof(DisplayName));
			binding.Source = this;
			be = binding.ProvideValue(serviceProvider) as BindingExpression;
			return be;
		}

		/// <summary>
		/// Geta the value indicating whether this application running in design time
		/// </summary>
		/// <value>
		///   <c>true</c> if designmode; otherwise, <c>false</c>.
		/// </value>
		public static bool IsDesignMode
		{
			get
			{
				// Computed on first read and then shared by all instances.
				if (!isDesignMode.HasValue)
				{
					isDesignMode = DesignerProperties.GetIsInDesignMode(new DependencyObject());
				}
				return isDesignMode.Value;
			}
		}
	}
}
