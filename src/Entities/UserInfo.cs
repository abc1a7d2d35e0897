/*
 * A plain container for a user's session and exam data: name and avatar in text and image form,
 * keyword, exam entry time and duration, a score text, the exam's name and description, its
 * question list and a byte map of media keyed by string. No member has logic; each property reads
 * or writes its field directly.
 */
using System.Collections.Generic;
using System;
using System.Drawing;

namespace IXVAVAN.Client.Entities
{
    public class UserInfo
    {
        private string m_Name;
        private string m_Avatar;
        private Image m_AvatarImage;
        private string m_Keyword;
        /// <summary>
        /// Defaults to DateTime.MinValue until assigned.
        /// </summary>
        private DateTime m_SinavaGirisTarihi;
        private int m_SinavSuresi;
        private string m_BolumPuanlari;
        private string m_SinavName;
        private string m_SinavDescription;
        /// <summary>
        /// The getter hands out the list itself, so callers that add or remove questions change
        /// this object's list; it is null until assigned.
        /// </summary>
        private List<QuizSoru> m_Sorular;
        /// <summary>
        /// Also null until assigned; byte arrays are shared by reference, not copied.
        /// </summary>
        private Dictionary<string, byte[]> m_Medya;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Avatar
        {
            get { return m_Avatar; }
            set { m_Avatar = value; }
        }

        public Image AvatarImage
        {
            get { return m_AvatarImage; }
            set { m_AvatarImage = value; }
        }

        public string Keyword
        {
            get { return m_Keyword; }
            set { m_Keyword = value; }
        }

        public DateTime SinavaGirisTarihi
        {
            get { return m_SinavaGirisTarihi; }
            set { m_SinavaGirisTarihi = value; }
        }

        public int SinavSuresi
        {
            get { return m_SinavSuresi; }
            set { m_SinavSuresi = value; }
        }

        public string BolumPuanlari
        {
            get { return m_BolumPuanlari; }
            set { m_BolumPuanlari = value; }
        }

        public string SinavName
        {
            get { return m_SinavName; }
            set { m_SinavName = value; }
        }

        public string SinavDescription
        {
            get { return m_SinavDescription; }
            set { m_SinavDescription = value; }
        }

        public List<QuizSoru> Sorular
        {
            get { return m_Sorular; }
            set { m_Sorular = value; }
        }

        public Dictionary<string, byte[]> Medya
        {
            get { return m_Medya; }
            set { m_Medya = value; }
        }

    }
}
