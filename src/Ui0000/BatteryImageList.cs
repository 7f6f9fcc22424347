/*
 * An Image that picks its Source from per-skin tables of battery-level images. ImageList holds one
 * dictionary per skin, indexed by the Skin value, and each dictionary maps an upper remain bound
 * to an image. Changing Skin or Remain reruns Update, so ImageList must be assigned before either
 * one changes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ui0000
{
    public class BatteryImageList : Image
    {
        public List<Dictionary<ushort, ImageSource>> ImageList { get; set; }

        /// 画面スキンKey(0:business 1:field)
        public static readonly DependencyProperty SkinProperty =
            DependencyProperty.Register("Skin", typeof(Dashboard.SkinType), typeof(BatteryImageList),
                new UIPropertyMetadata(Dashboard.SkinType.Business, new PropertyChangedCallback(OnSkinChanged)));
        public Dashboard.SkinType Skin
        {
            get { return (Dashboard.SkinType)GetValue(SkinProperty); }
            set { SetValue(SkinProperty, value); }
        }
        // バッテリー残量
        /// <remarks>65535:no condition</remarks>
        public static readonly DependencyProperty RemainProperty =
            DependencyProperty.Register("Remain", typeof(ushort), typeof(BatteryImageList),
                new UIPropertyMetadata((ushort)65535, new PropertyChangedCallback(OnRemainChanged)));
        public ushort Remain
        {
            get { return (ushort)GetValue(RemainProperty); }
            set { SetValue(RemainProperty, value); }
        }

        /// <summary>
        /// Takes the first entry, in the dictionary's enumeration order, whose key is at least
        /// Remain; with keys added in ascending order, Remain 42 selects key 45. If no key is large
        /// enough, such as for the default 65535, Source is left as it was.
        /// </summary>
        private void Update()
        {
            foreach (var image in ImageList[(int)Skin])
            {
                if (Remain <= image.Key)
                {
                    this.Source = image.Value;
                    break;
                }
            }
        }

        private static void OnSkinChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var imageList = d as BatteryImageList;
            if (imageList != null)
            {
                imageList.Update();
            }
        }

        private static void OnRemainChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var imageList = d as BatteryImageList;
            if (imageList != null)
            {
                imageList.Update();
            }
        }
    }
}
