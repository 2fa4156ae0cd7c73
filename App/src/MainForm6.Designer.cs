using System;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm6 : BaseForm
	{
		/// <summary>
		/// Button states refresh only after every caption and list are set.
		/// </summary>
		private void InitializeComponent()
		{
			labelCache = new Label();
			labelFormat = new Label();
			labelPreview = new Label();
			labelLoadPages = new Label();
			labelExpiry = new Label();
			labelTitle = new Label();
			searchBox = new TextBox();
			detailsBox = new TextBox();
			iconOne = new PictureBox();
			iconTwo = new PictureBox();
			iconThree = new PictureBox();
			iconFour = new PictureBox();
			iconFive = new PictureBox();
			iconSix = new PictureBox();
			pathBox = new TextBox();
			thumbnailA = new PictureBox();
			thumbnailB = new PictureBox();
			thumbnailC = new PictureBox();
			thumbnailD = new PictureBox();
			captionOne = new Label();
			captionTwo = new Label();
			captionThree = new Label();
			captionFour = new Label();
			labelA = new Label();
			labelB = new Label();
			labelC = new Label();
			labelD = new Label();
			labelE = new Label();
			labelF = new Label();
			labelG = new Label();
			labelH = new Label();
			labelI = new Label();
			labelJ = new Label();
			labelK = new Label();
			labelL = new Label();
			labelM = new Label();
			detailLabelA = new Label();
			detailLabelB = new Label();
			detailLabelC = new Label();
			detailLabelD = new Label();
			detailLabelE = new Label();
			detailLabelF = new Label();
			detailLabelG = new Label();
			detailLabelH = new Label();
			detailLabelI = new Label();
			detailLabelJ = new Label();
			detailLabelK = new Label();
			detailLabelL = new Label();
			detailLabelM = new Label();
			detailLabelN = new Label();
			detailLabelO = new Label();
			detailLabelP = new Label();
			detailLabelQ = new Label();
			detailLabelR = new Label();
			detailLabelS = new Label();
			detailLabelT = new Label();
			detailLabelU = new Label();
			detailLabelV = new Label();
			detailLabelW = new Label();
			detailLabelX = new Label();
			detailLabelY = new Label();
			detailLabelZ = new Label();
			detailLabelAa = new Label();
			detailLabelAb = new Label();
			fieldBoxA = new TextBox();
			fieldBoxB = new TextBox();
			fieldBoxC = new TextBox();
			footerLabelA = new Label();
			footerLabelB = new Label();
			footerLabelC = new Label();
			footerLabelD = new Label();
			commentLabelA = new Label();
			dataSource = new DataSource();
			commentLabelE = new Label();
			commentLabelF = new Label();
			commentBox = new TextBox();
			buttonLabelA = new Label();
			buttonLabelB = new Label();
			buttonIcon = new PictureBox();
			buttonLabelC = new Label();
			buttonLabelD = new Label();
			buttonIconB = new PictureBox();
			buttonLabelE = new Label();
			buttonLabelF = new Label();
			buttonBoxA = new TextBox();
			buttonLabelG = new Label();
			buttonBoxB = new TextBox();
			buttonLabelH = new Label();
			buttonBoxC = new TextBox();
			buttonLabelI = new Label();
			buttonLabelJ = new Label();
			buttonLabelK = new Label();
			buttonLabelL = new Label();
			buttonLabelM = new Label();
			buttonLabelN = new Label();
			buttonLabelO = new Label();
			buttonLabelP = new Label();
			buttonLabelQ = new Label();
			buttonLabelR = new Label();
			buttonLabelS = new Label();
			buttonLabelT = new Label();
			buttonLabelU = new Label();
			buttonLabelV = new Label();
			buttonLabelW = new Label();
			buttonLabelY = new Label();
			buttonLabelZ = new Label();
			mainLayout = new TableLayoutPanel();
			mainLayout.Dock = DockStyle.Fill;
			mainLayout.AutoScroll = true;
			mainLayout.ColumnCount = 2;
			mainLayout.Controls.AddRange(new Control[]
			{
				labelCache, labelFormat, labelPreview, labelLoadPages, labelExpiry, labelTitle, searchBox, detailsBox,
				iconOne, iconTwo, iconThree, iconFour, iconFive, iconSix, pathBox, thumbnailA, thumbnailB, thumbnailC,
				thumbnailD, captionOne, captionTwo, captionThree, captionFour, labelA, labelB, labelC, labelD, labelE,
				labelF, labelG, labelH, labelI, labelJ, labelK, labelL, labelM, detailLabelA, detailLabelB, detailLabelC,
				detailLabelD, detailLabelE, detailLabelF, detailLabelG, detailLabelH, detailLabelI, detailLabelJ,
				detailLabelK, detailLabelL, detailLabelM, detailLabelN, detailLabelO, detailLabelP, detailLabelQ,
				detailLabelR, detailLabelS, detailLabelT, detailLabelU, detailLabelV, detailLabelW, detailLabelX,
				detailLabelY, detailLabelZ, detailLabelAa, detailLabelAb, fieldBoxA, fieldBoxB, fieldBoxC, footerLabelA,
				footerLabelB, footerLabelC, footerLabelD, commentLabelA, dataSource, commentLabelE, commentLabelF,
				commentBox, buttonLabelA, buttonLabelB, buttonIcon, buttonLabelC, buttonLabelD, buttonIconB,
				buttonLabelE, buttonLabelF, buttonBoxA, buttonLabelG, buttonBoxB, buttonLabelH, buttonBoxC, buttonLabelI,
				buttonLabelJ, buttonLabelK, buttonLabelL, buttonLabelM, buttonLabelN, buttonLabelO, buttonLabelP,
				buttonLabelQ, buttonLabelR, buttonLabelS, buttonLabelT, buttonLabelU, buttonLabelV, buttonLabelW,
				buttonLabelY, buttonLabelZ
			});
			Controls.Add(mainLayout);
			// The boxes show the record, the file name and the counter, not input: their typed keys
			// go to HandleKeyPress.
			foreach (TextBox box in new[] { searchBox, detailsBox, pathBox, fieldBoxA, fieldBoxB, fieldBoxC, commentBox, buttonBoxA, buttonBoxB, buttonBoxC })
			{
				box.KeyPress += HandleKeyPress;
			}
			AutoSizeSetter.Invoke(commentLabelA, ResourceLookup.GetFlag(51756) != 0);
			InstanceHolder132.Invoke(commentLabelA, new System.Drawing.Size(ResourceLookup.GetFlag(51760), ResourceLookup.GetFlag(51764)));
			AutoSizeSetter.Invoke(commentLabelA, ResourceLookup.GetFlag(51768) != 0);
			logoImage = BitmapFactory.Create(PreviewImages.Logo);
			Holder105.Invoke(logoImage, InstanceHolder129.Invoke(logoImage, ResourceLookup.GetFlag(51772), ResourceLookup.GetFlag(51776)));
			iconImage = BitmapFactory.Create(PreviewImages.Icon);
			Holder105.Invoke(iconImage, InstanceHolder129.Invoke(iconImage, ResourceLookup.GetFlag(51780), ResourceLookup.GetFlag(51784)));
			itemStore = InstanceHolder0472.Create();
			InstanceHolder0832.Invoke(commentLabelE, Converter2.Convert(StringTable.GetString(43167)));
			defaultThemeOptions.Value = Holder0522.Create();
			configSource = ActiveSession.Current;
			InstanceHolder0832.Invoke(captionFour, Converter2.Convert(StringTable.GetString(43180)));
			InstanceHolder0832.Invoke(captionThree, Converter2.Convert(StringTable.GetString(43197)));
			InstanceHolder0832.Invoke(captionTwo, Converter2.Convert(StringTable.GetString(43218)));
			InstanceHolder0832.Invoke(captionOne, Converter2.Convert(StringTable.GetString(43245)));
			InstanceHolder0832.Invoke(labelCache, Converter2.Convert(StringTable.GetString(43262)));
			InstanceHolder0832.Invoke(labelFormat, Converter2.Convert(StringTable.GetString(43279)));
			InstanceHolder0832.Invoke(labelPreview, Converter2.Convert(StringTable.GetString(43292)));
			InstanceHolder0832.Invoke(labelLoadPages, Converter2.Convert(StringTable.GetString(43315)));
			InstanceHolder0832.Invoke(labelExpiry, Converter2.Convert(StringTable.GetString(43328)));
			InstanceHolder0832.Invoke(labelTitle, Converter2.Convert(StringTable.GetString(43347)));
			InstanceHolder0832.Invoke(captionFour, Converter2.Convert(StringTable.GetString(43180)));
			InstanceHolder0832.Invoke(captionThree, Converter2.Convert(StringTable.GetString(43197)));
			InstanceHolder0832.Invoke(captionTwo, Converter2.Convert(StringTable.GetString(43218)));
			InstanceHolder0832.Invoke(buttonLabelC, Converter2.Convert(StringTable.GetString(43368)));
			InstanceHolder0832.Invoke(buttonLabelD, Converter2.Convert(StringTable.GetString(43399)));
			InstanceHolder0832.Invoke(commentLabelF, Converter2.Convert(StringTable.GetString(43434)));
			InstanceHolder0832.Invoke(detailLabelAb, Converter2.Convert(StringTable.GetString(43463)));
			InstanceHolder0832.Invoke(labelA, Converter2.Convert(StringTable.GetString(43500)));
			InstanceHolder0832.Invoke(labelB, Converter2.Convert(StringTable.GetString(43519)));
			InstanceHolder0832.Invoke(labelC, Converter2.Convert(StringTable.GetString(9535)));
			InstanceHolder0832.Invoke(labelG, Converter2.Convert(StringTable.GetString(43536)));
			InstanceHolder0832.Invoke(labelI, Converter2.Convert(StringTable.GetString(43559)));
			InstanceHolder0832.Invoke(labelK, Converter2.Convert(StringTable.GetString(43588)));
			InstanceHolder0832.Invoke(labelM, Converter2.Convert(StringTable.GetString(43629)));
			InstanceHolder0832.Invoke(detailLabelZ, Converter2.Convert(StringTable.GetString(43656)));
			InstanceHolder0832.Invoke(detailLabelAa, Converter2.Convert(StringTable.GetString(43693)));
			SingletonHolder0912.Invoke(detailLabelH, (Licensing.IsLicensed() ? 1 : 0) == ResourceLookup.GetFlag(51788));
			InstanceHolder0832.Invoke(detailLabelH, Converter2.Convert(StringTable.GetString(43724)));
			InstanceHolder0832.Invoke(detailLabelI, Converter2.Convert(StringTable.GetString(43753)));
			InstanceHolder0832.Invoke(buttonLabelE, Converter2.Convert(StringTable.GetString(43399)));
			InstanceHolder0832.Invoke(buttonLabelQ, Converter2.Convert(StringTable.GetString(43784)));
			InstanceHolder0832.Invoke(buttonLabelT, Converter2.Convert(StringTable.GetString(43817)));
			InstanceHolder0832.Invoke(detailLabelA, Converter2.Convert(StringTable.GetString(43850)));
			InstanceHolder0832.Invoke(detailLabelB, Converter2.Convert(StringTable.GetString(43875)));
			InstanceHolder0832.Invoke(detailLabelC, Converter2.Convert(StringTable.GetString(43908)));
			InstanceHolder0832.Invoke(detailLabelD, Converter2.Convert(StringTable.GetString(43943)));
			InstanceHolder0832.Invoke(buttonLabelJ, Formatter.Format(Converter2.Convert(StringTable.GetString(43974)), StringTable.GetString(44015)));
			InstanceHolder0832.Invoke(detailLabelE, Converter2.Convert(StringTable.GetString(44024)));
			InstanceHolder0832.Invoke(detailLabelF, Converter2.Convert(StringTable.GetString(44055)));
			InstanceHolder0832.Invoke(buttonLabelM, Formatter.Format(Converter2.Convert(StringTable.GetString(43974)), StringTable.GetString(44078)));
			InstanceHolder0832.Invoke(buttonLabelO, Converter2.Convert(StringTable.GetString(44087)));
			InstanceHolder0832.Invoke(buttonLabelN, Converter2.Convert(StringTable.GetString(44128)));
			InstanceHolder0832.Invoke(buttonLabelR, Converter2.Convert(StringTable.GetString(44161)));
			InstanceHolder0832.Invoke(buttonLabelW, Converter2.Convert(StringTable.GetString(44200)));
			InstanceHolder0832.Invoke(detailLabelG, Converter2.Convert(StringTable.GetString(44233)));
			InstanceHolder0832.Invoke(detailLabelK, Converter2.Convert(StringTable.GetString(44256)));
			InstanceHolder0832.Invoke(detailLabelL, Converter2.Convert(StringTable.GetString(44087)));
			InstanceHolder0832.Invoke(detailLabelM, Formatter.Format(Converter2.Convert(StringTable.GetString(43974)), StringTable.GetString(44015)));
			InstanceHolder0832.Invoke(detailLabelN, Formatter.Format(Converter2.Convert(StringTable.GetString(44283)), StringTable.GetString(44015)));
			InstanceHolder0832.Invoke(buttonLabelU, Formatter.Format(Converter2.Convert(StringTable.GetString(44283)), StringTable.GetString(44078)));
			InstanceHolder0832.Invoke(labelK, Formatter.Format(Converter2.Convert(StringTable.GetString(44322)), StringTable.GetString(44015)));
			InstanceHolder0832.Invoke(detailLabelR, Formatter.Format(Converter2.Convert(StringTable.GetString(44322)), StringTable.GetString(44078)));
			InstanceHolder0832.Invoke(detailLabelT, Converter2.Convert(StringTable.GetString(44361)));
			InstanceHolder0832.Invoke(detailLabelU, Converter2.Convert(StringTable.GetString(44402)));
			InstanceHolder0832.Invoke(detailLabelV, Converter2.Convert(StringTable.GetString(44437)));
			InstanceHolder0832.Invoke(buttonLabelL, Formatter.Format(Converter2.Convert(StringTable.GetString(43974)), StringTable.GetString(44078)));
			InstanceHolder0832.Invoke(footerLabelD, Converter2.Convert(StringTable.GetString(44480)));
			InstanceHolder0832.Invoke(footerLabelC, Converter2.Convert(StringTable.GetString(44513)));
			InstanceHolder0832.Invoke(footerLabelB, Converter2.Convert(StringTable.GetString(44538)));
			InstanceHolder0832.Invoke(commentLabelA, Converter2.Convert(StringTable.GetString(43347)));
			InstanceHolder0832.Invoke(footerLabelC, Converter2.Convert(StringTable.GetString(44513)));
			InstanceHolder0832.Invoke(footerLabelA, Converter2.Convert(StringTable.GetString(30838)));
			InstanceHolder0832.Invoke(buttonLabelB, Converter2.Convert(StringTable.GetString(44571)));
			InstanceHolder0832.Invoke(buttonLabelF, Converter2.Convert(StringTable.GetString(44608)));
			InstanceHolder0832.Invoke(buttonLabelG, Converter2.Convert(StringTable.GetString(44641)));
			InstanceHolder0832.Invoke(buttonLabelI, Converter2.Convert(StringTable.GetString(44670)));
			InstanceHolder0832.Invoke(buttonBoxC, new ItemBuilder().Build());
			UpdateButtonStates();
		}
	}
}
