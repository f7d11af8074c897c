/*
 * Holds one user's login and profile data as fourteen string properties, each a plain get/set pair
 * over its own private field, with no validation, conversion or change notification. The
 * constructor assigns nothing, so every property reads null until a caller sets it. Role and group
 * each have a separate name-text property, and role has a further value property; all are
 * independent fields, so setting one never updates another.
 */
namespace RaldeRa.AppCode.User
{
    /// <summary>
    /// 用户（登录）实体
    /// </summary>
    public class UserEntity
    {
        #region 私有变量
        /// <summary>
        /// 用户主键编号tid
        /// </summary>
        private string tid_;
        /// <summary>
        /// 用户名称
        /// </summary>
        private string userName_;
        /// <summary>
        /// 用户密码
        /// </summary>
        private string userPass_;
        /// <summary>
        /// 职业
        /// </summary>
        private string job_;
        /// <summary>
        /// 邮箱
        /// </summary>
        private string email_;
        /// <summary>
        /// 昵称
        /// </summary>
        private string nick_;
        /// <summary>
        /// 成员Id
        /// </summary>
        private string memberid_;
        /// <summary>
        /// 用户角色
        /// </summary>
        private string userRole_;
        /// <summary>
        /// 用户组
        /// </summary>
        private string userGroup_;
        /// <summary>
        /// 用户值
        /// </summary>
        private string userRoleValue_;
        /// <summary>
        /// 用户权限
        /// </summary>
        private string righttype_;
        /// <summary>
        /// 使用权限
        /// </summary>
        private string Rightscope_;
        /// <summary>
        /// 用户角色名称
        /// </summary>
        private string userRoleText_;
        /// <summary>
        /// 用户组名称
        /// </summary>
        private string userGroupText_;
        #endregion

        #region 属性
        /// <summary>
        /// 用户角色名称
        /// </summary>
        public string UserRoleText
        {
            // Returns whatever was last assigned, null by default; it is not looked up from
            // UserRole, so the caller that sets the role must also set this text if it is to
            // match.
            get
            {
                return userRoleText_;
            }
            set
            {
                userRoleText_ = value;
            }
        }

        /// <summary>
        /// 用户组名称
        /// </summary>
        public string UserGroupText
        {
            get
            {
                return userGroupText_;
            }
            set
            {
                userGroupText_ = value;
            }
        }

        /// <summary>
        /// 用户值
        /// </summary>
        public string UserRoleValue
        {
            // Kept apart from UserRole and UserRoleText: three separate strings that nothing here
            // keeps consistent.
            get
            {
                 return userRoleValue_;
            }
            set
            {
                 userRoleValue_ = value;
            }
        }

        /// <summary>
        /// 用户权限
        /// </summary>
        public string Righttype
        {
            // Stored as an opaque string; this class does not parse or check it, so any format is
            // interpreted by the code that reads it.
            get
            {
                return righttype_;
            }
            set
            {
                righttype_ = value;
            }
        }

        /// <summary>
        /// 使用权限
        /// </summary>
        public string Rightscope
        {
            // Its backing field is spelled Rightscope_ with a capital R, unlike the other fields,
            // which matters when searching for where it is written.
            get
            {
                return Rightscope_;
            }
            set
            {
                Rightscope_ = value;
            }
        }

        /// <summary>
        /// 用户组
        /// </summary>
        public string UserGroup
        {
            // Paired with UserGroupText; changing the group here leaves the stored group name as
            // it was.
            get
            {
                return userGroup_;
            }
            set
            {
                userGroup_ = value;
            }
        }

        /// <summary>
        /// 用户角色
        /// </summary>
        public string UserRole
        {
            get
            {
                return userRole_;
            }
            set
            {
                userRole_ = value;
            }
        }

        /// <summary>
        /// 用户主键编号tid
        /// </summary>
        public string Tid
        {
            // The key is held as a string with no format, emptiness or uniqueness check, so an
            // empty or duplicate value is accepted as given.
            get
            {
                return tid_;
            }
            set
            {
                tid_ = value;
            }
        }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName
        {
            get
            {
                return userName_;
            }
            set
            {
                userName_ = value;
            }
        }
        /// <summary>
        /// 用户密码
        /// </summary>
        public string UserPass
        {
            // The value is stored and returned unchanged; this class does no hashing, encoding or
            // comparison of it.
            get
            {
                return userPass_;
            }
            set
            {
                userPass_ = value;
            }
        }
        /// <summary>
        /// 职业
        /// </summary>
        public string Job
        {
            get
            {
                return job_;
            }
            set
            {
                job_ = value;
            }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email
        {
            // Not checked for address format; any string, including empty, is kept.
            get
            {
                return email_;
            }
            set
            {
                email_ = value;
            }
        }
        /// <summary>
        /// 昵称
        /// </summary>
        public string Nick
        {
            get
            {
                return nick_;
            }
            set
            {
                nick_ = value;
            }
        }
        /// <summary>
        /// 成员Id
        /// </summary>
        public string Memberid
        {
            // A separate field from Tid; this class does not relate the two, so each must be set
            // on its own.
            get
            {
                return memberid_;
            }
            set
            {
                memberid_ = value;
            }
        }
        #endregion

        /// <summary>
        /// 用户（登录）实体
        /// </summary>
        public UserEntity()
		{
		} 
    }
}
