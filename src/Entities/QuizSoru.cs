/*
 * Holds one exam question: its options, keyword, section, level, pictures, audio link and the
 * user's answer. Only Cevap has logic. For the two speaking sections it ignores the stored text
 * and instead reports whether a recorded .wav file for the question exists under the user path, so
 * the answer is the file on disk rather than anything that was assigned.
 */
using System.IO;
using IXVAVAN.Client;
using IXVAVAN.Client.Controls;

namespace IXVAVAN.Client.Entities
{
    public class QuizSoru
    {
        /// <summary>
        /// Answer text for the non-speaking sections; the constructor sets it to an empty string,
        /// so it is not null at the start.
        /// </summary>
        private string cevap;
        private string m_SesLink;
        private int m_SeviyeId;
        private string m_Secenek1;
        private string m_Secenek2;
        private string m_Secenek3;
        private string m_Secenek4;
        private string m_Secenek5;
        private string m_Keyword;
        private string m_Name;
        private string m_Description;
        private string m_Picture;
        private string m_ThumbnailPicture;
        private int m_Id;
        private string m_Bolum;
        private int m_SoruNo;

        public string SesLink
        {
            get { return m_SesLink; }
            set { m_SesLink = value; }
        }

        public int SeviyeId
        {
            get { return m_SeviyeId; }
            set { m_SeviyeId = value; }
        }

        public string Secenek1
        {
            get { return m_Secenek1; }
            set { m_Secenek1 = value; }
        }

        public string Secenek2
        {
            get { return m_Secenek2; }
            set { m_Secenek2 = value; }
        }

        public string Secenek3
        {
            get { return m_Secenek3; }
            set { m_Secenek3 = value; }
        }

        public string Secenek4
        {
            get { return m_Secenek4; }
            set { m_Secenek4 = value; }
        }

        public string Secenek5
        {
            get { return m_Secenek5; }
            set { m_Secenek5 = value; }
        }

        public string Keyword
        {
            get { return m_Keyword; }
            set { m_Keyword = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string Picture
        {
            get { return m_Picture; }
            set { m_Picture = value; }
        }

        public string ThumbnailPicture
        {
            get { return m_ThumbnailPicture; }
            set { m_ThumbnailPicture = value; }
        }

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Bolum
        {
            get { return m_Bolum; }
            set { m_Bolum = value; }
        }

        public string Cevap
        {
            get
            {
                // An exact, case-sensitive match on the section name; a null Bolum falls through
                // to the stored answer.
                if (Bolum == "KonusmaKarsilikli" || Bolum == "KonusmaAnlatim")
                {
                    // For example, Keyword q12 checks Provider.GetUserPath("q12.wav") and returns
                    // "ok" if that file exists, otherwise an empty string. A null Keyword gives
                    // ".wav".
                    return File.Exists(Provider.GetUserPath(Keyword + ".wav")) ? "ok" : "";
                }
                else
                    return cevap;
            }
            set
            {
                // The value is always stored, even for the speaking sections, where the getter
                // does not read it.
                cevap = value;
            }
        }

        public int SoruNo
        {
            get { return m_SoruNo; }
            set { m_SoruNo = value; }
        }

        public QuizSoru()
        {
            Cevap = "";
        }
    }
}
