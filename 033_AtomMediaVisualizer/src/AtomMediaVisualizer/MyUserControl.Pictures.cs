/*
 * The missing half of the picture viewer (the rest is in myusercontrol.cs): the constructor (options
 * read from ini\MediaVisualizer_options.xml, the defaults written there when it can't be read), the
 * filter lists and the list of shown pictures built from the host's picture store, the shown picture
 * with its info, its scale, the pixel under the mouse and the slideshow step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AtomNET;

namespace AtomMediaVisualizer
{
    public partial class MyUserControl
    {
        public MyUserControl()
        {
            InitializeComponent();
            m_vPicturesCollectionFilteredIndexes = new List<int>();
            try
            {
                LoadOptions();
            }
            catch (Exception)
            {
                m_Options.m_Font = Font;
                SaveOptions();
            }
        }

        /// <summary>The entry chosen in a filter list; null for its first entry (all).</summary>
        private static TNameTitlePair Chosen(ComboBox box, List<TNameTitlePair> list) =>
            box.SelectedIndex > 0 && box.SelectedIndex <= list.Count ? list[box.SelectedIndex - 1] : null;

        /// <summary>Refills a filter list (entry "all", then each title with its count); keeps the choice if it is still there.</summary>
        private TNameTitlePair RefillFilter(ComboBox box, List<TNameTitlePair> list, IEnumerable<TNameTitlePair> pairs, TNameTitlePair chosen, string all)
        {
            list.Clear();
            foreach (TNameTitlePair pair in pairs) ListNameTitlePair_CleverAdd(list, pair);
            chosen = chosen != null && ListNameTitlePair_ContainsName(list, chosen.Name) ? list.Find(p => p.Name == chosen.Name) : null;
            m_bComboBoxesInternalChange = true;
            box.Items.Clear();
            box.Items.Add(all);
            foreach (TNameTitlePair pair in list) box.Items.Add((string.IsNullOrEmpty(pair.Title) ? "(без названия)" : pair.Title) + " (" + pair.NumberOf + ")");
            box.SelectedIndex = list.IndexOf(chosen) + 1;
            m_bComboBoxesInternalChange = false;
            return chosen;
        }

        /// <summary>
        /// Rebuilds the filter lists (sources of all pictures, groups of the chosen source, names of the
        /// chosen source and group) and the indexes of the pictures that pass them, then shows the
        /// picture that was shown if it still passes, else the first.
        /// </summary>
        public unsafe void RemakeFilteredIndexes()
        {
            var pictures = new List<PictureForStorage_Net>();
            int count = m_pPicturesCollection != null ? m_pPicturesCollection->Count : 0;
            for (int i = 0; i < count; i++) pictures.Add((*m_pPicturesCollection)[i]);

            TNameTitlePair source = RefillFilter(comboBoxSource, m_ListSources, pictures.Select(p => new TNameTitlePair(p.SourceInternalName, p.SourceTitle)),
                                                 Chosen(comboBoxSource, m_ListSources), "Все источники");
            Func<PictureForStorage_Net, bool> ofSource = p => source == null || p.SourceInternalName == source.Name;
            TNameTitlePair group = RefillFilter(comboBoxGroup, m_ListGroups, pictures.Where(ofSource).Select(p => new TNameTitlePair(p.GroupName, p.GroupTitle)),
                                                Chosen(comboBoxGroup, m_ListGroups), "Все группы");
            Func<PictureForStorage_Net, bool> ofGroup = p => ofSource(p) && (group == null || p.GroupName == group.Name);
            TNameTitlePair name = RefillFilter(comboBoxName, m_ListNames, pictures.Where(ofGroup).Select(p => new TNameTitlePair(p.Name, p.Title)),
                                               Chosen(comboBoxName, m_ListNames), "Все снимки");

            int shown = m_iPictureCurrentFilteredIndex < m_vPicturesCollectionFilteredIndexes.Count ? m_vPicturesCollectionFilteredIndexes[m_iPictureCurrentFilteredIndex] : -1;
            m_vPicturesCollectionFilteredIndexes = Enumerable.Range(0, count).Where(i => ofGroup(pictures[i]) && (name == null || pictures[i].Name == name.Name)).ToList();
            m_iPictureCurrentFilteredIndex = Math.Max(0, m_vPicturesCollectionFilteredIndexes.IndexOf(shown));
            FixPictureCurrentFilteredIndex();
            UpdatePictureFromDocumentStorage();
        }

        /// <summary>Brings the current index back into the list of shown pictures (past the end: the first).</summary>
        public void FixPictureCurrentFilteredIndex()
        {
            if (m_iPictureCurrentFilteredIndex < 0 || m_iPictureCurrentFilteredIndex >= m_vPicturesCollectionFilteredIndexes.Count)
                m_iPictureCurrentFilteredIndex = 0;
        }

        /// <summary>Shows the current picture of the filtered list (a copy of the stored one) with its info; none: the "no picture" label.</summary>
        public unsafe void UpdatePictureFromDocumentStorage()
        {
            Image old = pictureBoxMain.Image;
            PictureForStorage_Net picture = null;
            if (m_pPicturesCollection != null && m_iPictureCurrentFilteredIndex < m_vPicturesCollectionFilteredIndexes.Count)
            {
                int index = m_vPicturesCollectionFilteredIndexes[m_iPictureCurrentFilteredIndex];
                if (index < m_pPicturesCollection->Count) picture = (*m_pPicturesCollection)[index];
            }
            pictureBoxMain.Image = picture?.Bitmap != null ? new Bitmap(picture.Bitmap) : null;
            DisposePictureBoxImage(old);
            label_NoImage.Visible = pictureBoxMain.Image == null;

            string size = pictureBoxMain.Image != null ? pictureBoxMain.Image.Width + " x " + pictureBoxMain.Image.Height : "";
            labelImageSize.Text = size;
            labelSize.Text = size;
            labelName.Text = picture?.Title ?? "";
            labelDate.Text = picture != null ? picture.DateAndTime.ToString("dd.MM.yyyy HH:mm:ss") : "";
            labelSource.Text = picture?.SourceTitle ?? "";
            labelGroup.Text = picture?.GroupTitle ?? "";
            textBoxComment.Text = picture?.Comment ?? "";
            UpdatePictureScale();
            UpdateIndexLabel();
        }

        /// <summary>The scale the picture is shown at: 100 % for the original size, else the zoom that fits it in the box.</summary>
        private double PictureScale()
        {
            Image image = pictureBoxMain.Image;
            if (pictureBoxMain.SizeMode != PictureBoxSizeMode.Zoom) return 1;
            return Math.Min((double)pictureBoxMain.ClientSize.Width / image.Width, (double)pictureBoxMain.ClientSize.Height / image.Height);
        }

        public void UpdatePictureScale()
        {
            labelImageScale.Text = pictureBoxMain.Image != null ? Math.Round(PictureScale() * 100) + " %" : "";
            UpdateScaleButtons();
        }

        /// <summary>Position, colour and intensity (mean of R, G, B) of the picture's pixel under the mouse; blank outside the picture.</summary>
        public void UpdatePixelInfoByMousePosition(Point location)
        {
            var bitmap = pictureBoxMain.Image as Bitmap;
            int x = -1, y = -1;
            if (bitmap != null)
            {
                double scale = PictureScale();
                x = (int)Math.Floor((location.X - (pictureBoxMain.ClientSize.Width - bitmap.Width * scale) / 2) / scale);
                y = (int)Math.Floor((location.Y - (pictureBoxMain.ClientSize.Height - bitmap.Height * scale) / 2) / scale);
            }
            if (bitmap == null || x < 0 || y < 0 || x >= bitmap.Width || y >= bitmap.Height)
            {
                labelPixelPosition.Text = "";
                labelPixelIntensity.Text = "";
                labelPixelColor.BackColor = SystemColors.Control;
                return;
            }
            Color color = bitmap.GetPixel(x, y);
            labelPixelPosition.Text = x + ", " + y;
            labelPixelColor.BackColor = color;
            labelPixelIntensity.Text = ((color.R + color.G + color.B) / 3).ToString();
        }

        private void timerSlideShow_Tick(object sender, EventArgs e)
        {
            buttonNext_Click(sender, e);
        }
    }
}
