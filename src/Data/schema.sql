-- 数据库结构与初始数据（MariaDB）。由 tools/db-setup.sh 载入。
SET NAMES utf8mb4;

-- == 基础：系统参数、模块分组、账户 ==
CREATE TABLE t_u_sysparameter (
  `Key` varchar(50) NOT NULL,
  `IndexKey` varchar(50) NOT NULL DEFAULT '',
  `Value` varchar(500) NOT NULL DEFAULT '',
  `Memberid` varchar(50) NOT NULL DEFAULT '',
  `Remark` varchar(200) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

INSERT INTO t_u_sysparameter(`Key`,`IndexKey`,`Value`) VALUES
('DBDriver','dbType','mysql'),('DBServer','dbserver','127.0.0.1'),('DBPort','dbport','3306'),
('DBUser','dbuser','crm'),('DBPass','dbpass','Y3Jt'),('DBAuth','dbAuth','0'),('DBName','dbname','crm');

CREATE TABLE common_parameter (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  paramkey varchar(50) NOT NULL DEFAULT '',
  paramgroup varchar(50) NOT NULL DEFAULT '',
  paramcode varchar(50) NOT NULL DEFAULT '',
  paramname varchar(100) NOT NULL DEFAULT '',
  paramvalue varchar(500) NOT NULL DEFAULT '',
  flag int NOT NULL DEFAULT 1,
  editable varchar(10) NOT NULL DEFAULT '0',
  flagedit varchar(10) NOT NULL DEFAULT '0',
  modifytime datetime NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE userrole (
  rolecode varchar(50) NOT NULL PRIMARY KEY,
  rolename varchar(100) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE usergroup (
  groupcode varchar(50) NOT NULL PRIMARY KEY,
  groupname varchar(100) NOT NULL DEFAULT '',
  parentcode varchar(50) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE adduser (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  username varchar(50) NOT NULL UNIQUE,
  userpass varchar(100) NOT NULL DEFAULT '',
  nick varchar(50) NOT NULL DEFAULT '',
  job varchar(50) NOT NULL DEFAULT '',
  email varchar(100) NOT NULL DEFAULT '',
  memberid varchar(50) NOT NULL DEFAULT '',
  userrole varchar(50) NOT NULL DEFAULT '',
  usergroup varchar(50) NOT NULL DEFAULT '',
  righttype varchar(500) NOT NULL DEFAULT '',
  rightscope varchar(500) NOT NULL DEFAULT '',
  usercode varchar(50) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

INSERT INTO userrole(rolecode,rolename) VALUES ('MANAGER','管理员');
INSERT INTO usergroup(groupcode,groupname,parentcode) VALUES ('G001','总部','');
INSERT INTO adduser(username,userpass,nick,memberid,userrole,usergroup,righttype)
VALUES ('admin','admin','管理员','1','MANAGER','G001','MANAGER');

-- == 关于与授权（issue 3） ==

-- == 客户与公海（issue 4） ==

-- == 计划、通知、提醒、消息、工作计划（issue 5） ==

-- == 短信与邮件（issue 6） ==

-- == 电话录音（issue 7） ==

-- == 销售、进销存、统计、打印模板（issue 8） ==
CREATE TABLE salerecord (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  seeid varchar(50) NOT NULL DEFAULT '',
  custname varchar(100) NOT NULL DEFAULT '',
  saletitle varchar(200) NOT NULL DEFAULT '',
  stage varchar(20) NOT NULL DEFAULT '',
  amount decimal(14,2) NOT NULL DEFAULT 0,
  received decimal(14,2) NOT NULL DEFAULT 0,
  LoanMan varchar(50) NOT NULL DEFAULT '',
  enddate date NULL,
  remark varchar(500) NOT NULL DEFAULT '',
  credate datetime NOT NULL DEFAULT CURRENT_TIMESTAMP
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE jxc_bill (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  billtype varchar(20) NOT NULL DEFAULT '',
  billno varchar(30) NOT NULL DEFAULT '',
  billdate date NOT NULL,
  partner varchar(100) NOT NULL DEFAULT '',
  store varchar(50) NOT NULL DEFAULT '',
  goods varchar(100) NOT NULL DEFAULT '',
  unit varchar(20) NOT NULL DEFAULT '',
  qty decimal(14,2) NOT NULL DEFAULT 0,
  price decimal(14,2) NOT NULL DEFAULT 0,
  amount decimal(14,2) NOT NULL DEFAULT 0,
  direction int NOT NULL DEFAULT 0,
  handler varchar(50) NOT NULL DEFAULT '',
  remark varchar(500) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE jxc_option (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  optiontype varchar(20) NOT NULL DEFAULT '',
  optionname varchar(100) NOT NULL DEFAULT '',
  UNIQUE KEY (optiontype, optionname)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE printtemplete (
  receipt varchar(50) NOT NULL PRIMARY KEY,
  title varchar(100) NOT NULL DEFAULT '',
  header varchar(500) NOT NULL DEFAULT '',
  footer varchar(500) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;


-- == 设置、账户、岗位、自定义表、共享资料（issue 9） ==

-- == 主窗体与简洁窗体（issue 10） ==
