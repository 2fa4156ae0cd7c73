/*
 * Declares a Windows Forms window built on BaseForm, holding its layout panels, labels, text boxes
 * and picture boxes, plus a set of shared colours, counters and helper objects. Static fields are
 * set once when the type is first initialised and are shared by every instance, while instance
 * fields are set per form before any constructor code runs. The constructor prepares the base
 * form, fills the header text and value from a string table, sets a boolean option from a flag,
 * registers OnSaveClicked, builds the controls, and then fetches the view state object again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.NetworkInformation;

namespace App
{
    public sealed partial class MainForm6 : BaseForm
    {
        /// <summary>
        /// Cache of Frame items; it has no initialiser, so it stays null until something assigns
        /// it.
        /// </summary>
        private ItemCache<Frame> itemStore;

        /// <summary>
        /// Static, so one bitmap is shared by every instance of the form; it is null until
        /// assigned.
        /// </summary>
        private static Bitmap logoImage;

        private static Bitmap iconImage;

        /// <summary>
        /// These static counters start at zero, the C# default for an int field, and hold one value
        /// shared by all open forms of this type, so code that divides by or loops over them has to
        /// cope with zero.
        /// </summary>
        private static int pageSize;

        private static int pageCount;

        private static int retryCount;

        private static int timeoutMs;

        private static int maxEntries;

        private static int cacheSize;

        private static int sampleRate;

        private static int batchSize;

        private static int bufferLength;

        /// <summary>
        /// Static colours are fetched once, at type initialisation, and shared by all instances of
        /// the form.
        /// </summary>
        private static Color ActiveColor = SingletonHolder122.Invoke();

        private static Color defaultHighlight = SingletonHolder0852.Invoke();

        /// <summary>
        /// Each form takes its own copy from the same calls as ActiveColor and defaultHighlight.
        /// Color is a struct, so changing accentColor on one form leaves other forms and the static
        /// colours unchanged.
        /// </summary>
        private Color accentColor = SingletonHolder122.Invoke();

        private Color highlightColor = SingletonHolder0852.Invoke();

        private static Color InactiveColor = SingletonHolder1172.Invoke();

        /// <summary>
        /// Instance field initialisers run before the BaseForm constructor, so settings already
        /// holds its value while the base class is being constructed.
        /// </summary>
        private ControlHost settings = ControlHost.GetInstance();

        /// <summary>
        /// No initialiser, so this stays null until assigned.
        /// </summary>
        private CalibrationRecord configSource;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel mainLayout;

        private System.Windows.Forms.Label labelCache;

        private System.Windows.Forms.Label labelFormat;

        private System.Windows.Forms.Label labelPreview;

        private System.Windows.Forms.Label labelLoadPages;

        private System.Windows.Forms.Label labelExpiry;

        private System.Windows.Forms.Label labelTitle;

        private System.Windows.Forms.TextBox searchBox;

        private System.Windows.Forms.TableLayoutPanel detailsLayout;

        private System.Windows.Forms.TextBox detailsBox;

        private System.Windows.Forms.PictureBox iconOne;

        private System.Windows.Forms.PictureBox iconTwo;

        private System.Windows.Forms.PictureBox iconThree;

        private System.Windows.Forms.PictureBox iconFour;

        private System.Windows.Forms.PictureBox iconFive;

        private System.Windows.Forms.PictureBox iconSix;

        private System.Windows.Forms.TextBox pathBox;

        private System.Windows.Forms.PictureBox thumbnailA;

        private System.Windows.Forms.PictureBox thumbnailB;

        private System.Windows.Forms.PictureBox thumbnailC;

        private System.Windows.Forms.PictureBox thumbnailD;

        private System.Windows.Forms.Label captionOne;

        private System.Windows.Forms.Label captionTwo;

        private System.Windows.Forms.Label captionThree;

        private System.Windows.Forms.Label captionFour;

        private System.Windows.Forms.Label labelA;

        private System.Windows.Forms.Label labelB;

        private System.Windows.Forms.Label labelC;

        private System.Windows.Forms.Label labelD;

        private System.Windows.Forms.Label labelE;

        private System.Windows.Forms.Label labelF;

        private System.Windows.Forms.Label labelG;

        private System.Windows.Forms.Label labelH;

        private System.Windows.Forms.Label labelI;

        private System.Windows.Forms.Label labelJ;

        private System.Windows.Forms.Label labelK;

        private System.Windows.Forms.Label labelL;

        private System.Windows.Forms.Label labelM;

        private System.Windows.Forms.GroupBox detailsGroup;

        private System.Windows.Forms.Label detailLabelA;

        private System.Windows.Forms.Label detailLabelB;

        private System.Windows.Forms.Label detailLabelC;

        private System.Windows.Forms.Label detailLabelD;

        private System.Windows.Forms.Label detailLabelE;

        private System.Windows.Forms.Label detailLabelF;

        private System.Windows.Forms.Label detailLabelG;

        private System.Windows.Forms.Label detailLabelH;

        private System.Windows.Forms.Label detailLabelI;

        private System.Windows.Forms.Label detailLabelJ;

        private System.Windows.Forms.Label detailLabelK;

        private System.Windows.Forms.Label detailLabelL;

        private System.Windows.Forms.Label detailLabelM;

        private System.Windows.Forms.Label detailLabelN;

        private System.Windows.Forms.Label detailLabelO;

        private System.Windows.Forms.Label detailLabelP;

        private System.Windows.Forms.Label detailLabelQ;

        private System.Windows.Forms.Label detailLabelR;

        private System.Windows.Forms.Label detailLabelS;

        private System.Windows.Forms.Label detailLabelT;

        private System.Windows.Forms.Label detailLabelU;

        private System.Windows.Forms.Label detailLabelV;

        private System.Windows.Forms.Label detailLabelW;

        private System.Windows.Forms.Label detailLabelX;

        private System.Windows.Forms.Label detailLabelY;

        private System.Windows.Forms.Label detailLabelZ;

        private System.Windows.Forms.Label detailLabelAa;

        private System.Windows.Forms.Label detailLabelAb;

        private System.Windows.Forms.TableLayoutPanel fieldsLayout;

        private System.Windows.Forms.TextBox fieldBoxA;

        private System.Windows.Forms.TextBox fieldBoxB;

        private System.Windows.Forms.TextBox fieldBoxC;

        private System.Windows.Forms.TableLayoutPanel rowLayoutB;

        private System.Windows.Forms.TextBox rowBoxA;

        private System.Windows.Forms.TextBox rowBoxB;

        private System.Windows.Forms.TableLayoutPanel rowLayoutC;

        private System.Windows.Forms.TextBox rowBoxC;

        private System.Windows.Forms.TextBox rowBoxD;

        private System.Windows.Forms.TableLayoutPanel footerLayout;

        private System.Windows.Forms.Label footerLabelA;

        private System.Windows.Forms.Label footerLabelB;

        private System.Windows.Forms.Label footerLabelC;

        private System.Windows.Forms.Label footerLabelD;

        private System.Windows.Forms.Panel contentPanel;

        private System.Windows.Forms.Label commentLabelA;

        private DataSource dataSource;

        private System.Windows.Forms.Label commentLabelB;

        private System.Windows.Forms.Label commentLabelC;

        private System.Windows.Forms.Label commentLabelD;

        private System.Windows.Forms.Label commentLabelE;

        private System.Windows.Forms.Label commentLabelF;

        private System.Windows.Forms.TextBox commentBox;

        private System.Windows.Forms.TableLayoutPanel buttonLayout;

        private System.Windows.Forms.Label buttonLabelA;

        private System.Windows.Forms.Label buttonLabelB;

        private System.Windows.Forms.PictureBox buttonIcon;

        private System.Windows.Forms.Label buttonLabelC;

        private System.Windows.Forms.Label buttonLabelD;

        private System.Windows.Forms.PictureBox buttonIconB;

        private System.Windows.Forms.Label buttonLabelE;

        private System.Windows.Forms.Label buttonLabelF;

        private System.Windows.Forms.TextBox buttonBoxA;

        /// <summary>
        /// Set here at type initialisation and set again at the end of every constructor call. It
        /// therefore holds whatever GetInstance returned most recently.
        /// </summary>
        private static DataAvailability emptyViewState = DataAvailability.GetInstance();

        /// <summary>
        /// The integer from GetFlag is cast straight to the enum. C# accepts any integer in such a
        /// cast, so the value need not match a named member.
        /// </summary>
        private static DataAvailability.SessionState lastSessionState = (DataAvailability.SessionState) ResourceLookup.GetFlag(59304);

        private System.Windows.Forms.Label buttonLabelG;

        private System.Windows.Forms.TextBox buttonBoxB;

        private System.Windows.Forms.Label buttonLabelH;

        private System.Windows.Forms.TextBox buttonBoxC;

        private System.Windows.Forms.Label buttonLabelI;

        private System.Windows.Forms.Label buttonLabelJ;

        private System.Windows.Forms.Label buttonLabelK;

        private System.Windows.Forms.Label buttonLabelL;

        private System.Windows.Forms.Label buttonLabelM;

        private System.Windows.Forms.Label buttonLabelN;

        private System.Windows.Forms.Label buttonLabelO;

        private System.Windows.Forms.Label buttonLabelP;

        private System.Windows.Forms.Label buttonLabelQ;

        private System.Windows.Forms.Label buttonLabelR;

        private System.Windows.Forms.Label buttonLabelS;

        private System.Windows.Forms.Label buttonLabelT;

        private System.Windows.Forms.Label buttonLabelU;

        private System.Windows.Forms.Label buttonLabelV;

        private System.Windows.Forms.Label buttonLabelW;

        private System.Windows.Forms.Label buttonLabelX;

        private System.Windows.Forms.Label buttonLabelY;

        private System.Windows.Forms.Label buttonLabelZ;

        /// <summary>
        /// Fetched once when the type is initialised and shared by all instances.
        /// </summary>
        private static TrialTracker defaultThemeOptions = TrialTracker.GetInstance();

        public MainForm6()
         {
            // Runs first, so base form state exists before the header properties are set and
            // before any control is created.
            InitializeBase();
            // The header text is looked up in the string table by a numeric key.
            HeaderText = StringTable.GetString(20714);
            // The looked-up string goes through Converter2.Convert before it becomes HeaderValue,
            // so HeaderValue holds the converted result and not the raw table entry.
            HeaderValue = Converter2.Convert(StringTable.GetString(50600));
            // The flag becomes a boolean: any nonzero value passes true and zero passes false.
            Holder130.Invoke(this, ResourceLookup.GetFlag(59300) != 0);
            // OnSaveClicked is passed as a delegate bound to this instance. It is registered
            // before InitializeComponent, so a call made through it at this point would find the
            // control fields still null.
            InstanceHolder0802.Invoke(this, OnSaveClicked);
            // Creates the controls and assigns the control fields; until this line runs, every
            // label, text box, panel and picture box field above is null.
            InitializeComponent();
            // Because emptyViewState is static, this assignment replaces the shared value for
            // every open form, not just this one, so all of them see the result fetched by the
            // most recently constructed form.
            emptyViewState = DataAvailability.GetInstance();
        }
    }
}
