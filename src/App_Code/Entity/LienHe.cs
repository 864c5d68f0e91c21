/*
 * Defines, in the Entity namespace, the record that LienHe_BLL sends to and reads from the LienHe
 * stored procedures. It holds a long ID, six text fields and the NgayThem timestamp. The text
 * fields start as empty strings, so they are never null unless null is assigned.
 */
namespace Entity
{
    using System;

    public class LienHe
    {
        #region Properties
        /// <summary>
        /// LienHe_BLL.ThemMoi returns the new ID without writing it back here. Callers must set it
        /// themselves before passing the object to Sua, because a new object still holds 0.
        /// </summary>
        private long _iD;
        private string _ten = string.Empty;
        private string _email = string.Empty;
        private string _dienThoai = string.Empty;
        private string _diaChi = string.Empty;
        private string _diDong = string.Empty;
        private string _yeuCau = string.Empty;
        /// <summary>
        /// Starts at DateTime.MinValue; nothing in LienHe_BLL sets it or sends it.
        /// </summary>
        private DateTime _ngayThem;
        #endregion

        public LienHe()
        { }

        #region Property Setters/Getters
        public long ID
        {
            get { return _iD; }
            set
            {
                _iD = value;
            }
        }
        public string Ten
        {
            get { return _ten; }
            set
            {
                _ten = value;
            }
        }
        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
            }
        }
        public string DienThoai
        {
            get { return _dienThoai; }
            set
            {
                _dienThoai = value;
            }
        }
        public string DiaChi
        {
            get { return _diaChi; }
            set
            {
                _diaChi = value;
            }
        }
        public string DiDong
        {
            get { return _diDong; }
            set
            {
                _diDong = value;
            }
        }
        public string YeuCau
        {
            get { return _yeuCau; }
            set
            {
                _yeuCau = value;
            }
        }
        public DateTime NgayThem
        {
            get { return _ngayThem; }
            set
            {
                _ngayThem = value;
            }
        }
        #endregion
    }
}
