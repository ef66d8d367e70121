using System;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfControls
{
	/// <summary>  Settings modifier for different resolution and for Surface devices  </summary>
	public class ScreenResolutionHandler
	{
		/// <summary>  Compute ideal scale for window with the current resolution  </summary>
		/// <returns>Recommended scale</returns>
		internal double GetAutoscale()
		{
			//Считаем, что пользователь использует окно во весь экран, т.е. учитываем только ширину
			double pixels = SystemParameters.WorkArea.Width;
			// Below 1600 px the scale is width / 1600 rounded to two places, e.g. 1366 gives 0.85;
			// wider screens stay at 1.
			return pixels < 1600 ? Math.Round(pixels / 1600, 2) : 1;
		}

		/// <summary>  Current scale of main window  </summary>
		public double Scale
		{
			get
			{
				// A missing stored value is treated as 100 %.
				if (WpfControls.Properties.Settings.Default[settings] != null)
					return (double)WpfControls.Properties.Settings.Default[settings];
				return 1;
			}
			set
			{
				//  Если масштаб указан не автоматичекски, то ограничиваем минимальное и максимальное значение
				if (value != -1)
					value = Math.Max(0.5, Math.Min(value, 1.5));
				WpfControls.Properties.Settings.Default[settings] = value;
				// Saved at once so the choice survives a restart.
				WpfControls.Properties.Settings.Default.Save();
				//  Если главное окно уже открыто, то применить к нему масштабирование
				if (mainGrid != null)
					mainGrid.LayoutTransform = new ScaleTransform(GetScale(), GetScale());
			}
		}

		/// <summary>  Returns current supported scale  </summary>
		/// <returns>Scale</returns>
		private Double GetScale()
		{
			//  Если масштаб указан вручную, то возвращаем его
			if (Scale != -1)
				return Scale;
			//  Иначе рассчитывем рекомендуемый масштаб
			return GetAutoscale();
		}

		/// <summary>  Main window's grid is the control, where to apply ScaleTransform  </summary>
		private Grid mainGrid;

		/// <summary>  Save grid of main window, when the main window is created to save the application's resolution when window with CharaterView will be opened  </summary>
		/// <param name="grid">Main grid</param>
		public void SetMainGrid(Grid grid)
		{
			mainGrid = grid;
			//  Если масштаб отличается от 100 %, то применяем его, в противном случае не лезем в мейнгрид
			if (Scale != 1)
				mainGrid.LayoutTransform = new ScaleTransform(GetScale(), GetScale());
		}

		/// <summary>  Apply save scale for every new open window  </summary>
		/// <param name="aGrid">Base grid of the new open window</param>
		public void Handle(Grid aGrid)
		{
			if (aGrid == null)
				return;
			//  В последней версии ElementHost'а была исправлена ошибка, и теперь элементы обшаются в одном потоке, значит этот метод надо вызывать в одном потоке
			//  Поэтому, проверяем поток, ему его не вызывать в рабочем
			if (Application.Current.Dispatcher.Thread != System.Threading.Thread.CurrentThread)
				return;

			// A grid placed directly in the main window becomes the target of later Scale changes.
			if (Application.Current.MainWindow == aGrid.Parent)
				mainGrid = aGrid;

			// Only a window's root grid is scaled, so a nested grid is not scaled a second time
			// inside an already scaled parent.
			if (!(aGrid.Parent is System.Windows.Window))
				return;

			//  Если масштаб отличается от 100 %, то применяем его, в противном случае не лезем в грид
			if (Scale != 1)
				aGrid.LayoutTransform = new ScaleTransform(GetScale(), GetScale());
		}

		//  One object of scale modifiers in the entire applications
		public static ScreenResolutionHandler Current { get; private set; } = new ScreenResolutionHandler();

		//  Name of setting in Settings.settings
		//  It can help in case of using two ProjectNames applications with the same DLL library. For example 'VARIABLENAME'_'FIRST'; 'VARIABLENAME'_'SECOND'.........This property already has it.
		public static string Settings
		{
			get
			{
				return settings;
			}
			set
			{
				settings = value;
				// The key is registered at runtime under the new name; Reload then reads any value
				// already stored for it.
				if (WpfControls.Properties.Settings.Default.Properties[settings] == null)
				{
					//  Example "Scale_{ProjectName}"
					AddProperty(settings);
					WpfControls.Properties.Settings.Default.Reload();
				}
			}
		}

		private static string settings = "Scale";

		private static void AddProperty(String name)
		{
			var properties = WpfControls.Properties.Settings.Default.Properties;

			var property = properties[name];
			if (property == null)
			{
				SettingsProvider provider = WpfControls.Properties.Settings.Default.Providers[@"LocalFileSettingsProvider"];
				property = new SettingsProperty(name);
				property.PropertyType = typeof(Double);
				// SerializeAs is String, so the default is given as text and read back as a
				// Double.
				property.DefaultValue = "1";
				// User scope lets each user keep a separate scale and makes the setting writable
				// at runtime.
				property.Attributes.Add(typeof(UserScopedSettingAttribute), new UserScopedSettingAttribute());
				property.Provider = provider;
				property.SerializeAs = SettingsSerializeAs.String;
				WpfControls.Properties.Settings.Default.Properties.Add(property);
			}
		}
	}
}
