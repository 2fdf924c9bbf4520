/*
 * Holds a PictureBox, a user ID and a CHCNetSDK VOD parameter value for a control; callers set
 * them through setter methods and read the picture box, the parameters and the play handle back
 * through getters.
 */
using System;
using System.Windows.Forms;

namespace Midanex.video
{
    public class SeekPictureBox : System.Windows.Forms.Control
    {

        private System.Windows.Forms.PictureBox pictureBox;

        private CHCNetSDK.NET_DVR_VOD_PARA netDvrVodPara = new CHCNetSDK.NET_DVR_VOD_PARA();
         
        private uint iLastErr = 0;
        private string str;
        private string str1;
        private string str2;
        private string str3;
        private int m_lUserID;
        /// <summary>
        /// Starts at -1 and no member of this class assigns it, so getM_lPlayHandle returns -1.
        /// </summary>
        private int m_lPlayHandle = -1;
        private bool m_bPause = false;

        public PictureBox GetPictureBox { get { return this.pictureBox; } }

        /// <summary>
        /// The field ends up referring to the caller's PictureBox object, not a copy.
        /// </summary>
        public void SetPictureBox(ref PictureBox aPictureBox)
        {
            pictureBox = aPictureBox;
        }

        public void setM_lUserID(int value)
        {
            this.m_lUserID = value;
        }

        public CHCNetSDK.NET_DVR_VOD_PARA getNetDvrVodPara { get { return netDvrVodPara; } }

        public void setNetDvrVodPara(CHCNetSDK.NET_DVR_VOD_PARA value)
        {
            netDvrVodPara = value;
        }

        public int getM_lPlayHandle { get { return m_lPlayHandle; } }
      


        public  void Merge(string filename, Boolean dummy, int val1, int val2) { }


	}

}
