// Stand-in for the dashboard host program's skinned image, which cannot be had here.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dashboard
{
    /// Image whose Source is ImageList[(int)Skin].
    public class ImagePerSkin : Image
    {
        public List<ImageSource> ImageList { get; set; }

        public static readonly DependencyProperty SkinProperty =
            DependencyProperty.Register("Skin", typeof(SkinType), typeof(ImagePerSkin),
                new UIPropertyMetadata(SkinType.Business, new PropertyChangedCallback(OnSkinChanged)));
        public SkinType Skin
        {
            get { return (SkinType)GetValue(SkinProperty); }
            set { SetValue(SkinProperty, value); }
        }

        private static void OnSkinChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var image = d as ImagePerSkin;
            if (image != null)
            {
                image.Source = image.ImageList[(int)image.Skin];
            }
        }
    }
}
