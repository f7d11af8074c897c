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

-- 数据库设置窗口打开时为当前账户初始化一行（DBSetupService.Initial_DBSetup）
CREATE TABLE T_U_BaseTc012 (
  tc012n01 varchar(50) NOT NULL PRIMARY KEY,
  tc012a02 varchar(255) NOT NULL DEFAULT '', tc012a03 varchar(255) NOT NULL DEFAULT '',
  tc012a04 varchar(255) NOT NULL DEFAULT '', tc012a05 varchar(255) NOT NULL DEFAULT '',
  tc012a06 varchar(255) NOT NULL DEFAULT '', tc012a07 varchar(255) NOT NULL DEFAULT '',
  tc012a08 varchar(255) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE common_parameter (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  paramkey varchar(50) NOT NULL DEFAULT '',
  paramgroup varchar(200) NOT NULL DEFAULT '',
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
CREATE TABLE t_u_systb (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sysid int NOT NULL DEFAULT 1,
  dataType varchar(50) NOT NULL DEFAULT '',
  Name varchar(100) NOT NULL DEFAULT '',
  firstPath varchar(500) NOT NULL DEFAULT '',
  password varchar(100) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE temp_definename_sysparam003 (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  syscode varchar(50) NOT NULL DEFAULT '',
  sysname varchar(100) NOT NULL DEFAULT '',
  remark varchar(200) NOT NULL DEFAULT '',
  isalarm varchar(10) NOT NULL DEFAULT '0',
  pagesize varchar(10) NOT NULL DEFAULT '20',
  SYNCHRO varchar(10) NOT NULL DEFAULT '0',
  SERVERPARAM varchar(500) NOT NULL DEFAULT '',
  enddate date NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- syscode 'CF001' is the customer (crm) edition ('1' would be jxc); enddate is the day of install: never authorised.
INSERT INTO temp_definename_sysparam003(syscode,sysname,remark,isalarm,pagesize,enddate)
VALUES ('CF001','temp_definename_sysparam003','标准','1','20',CURDATE());

-- == 客户与公海（issue 4） ==

-- 客户表：带说明（COMMENT）的字段在客户列表、编辑与高级搜索中显示，说明即标题
CREATE TABLE t_service_customer (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  seeid varchar(50) NOT NULL DEFAULT '',
  custommainname varchar(100) NOT NULL DEFAULT '' COMMENT '客户名称',
  name varchar(50) NOT NULL DEFAULT '' COMMENT '联系人',
  contactway varchar(50) NOT NULL DEFAULT '' COMMENT '联系方式',
  email varchar(100) NOT NULL DEFAULT '' COMMENT '电子邮件',
  weburl varchar(100) NOT NULL DEFAULT '' COMMENT '网址',
  sales varchar(50) NOT NULL DEFAULT '' COMMENT '销售员',
  customstatus varchar(50) NOT NULL DEFAULT '' COMMENT '客户状态',
  lxtime datetime NULL COMMENT '联系时间',
  seetime datetime NULL COMMENT '回访时间',
  seewhere varchar(200) NOT NULL DEFAULT '' COMMENT '回访情况',
  custommemo varchar(500) NOT NULL DEFAULT '' COMMENT '备注',
  cf_new int NOT NULL DEFAULT 0,
  cf_addtime datetime NULL COMMENT '添加时间',
  KEY (seeid)
) DEFAULT CHARSET=utf8mb4;

-- 公海客户
CREATE TABLE seecustomer (
  code varchar(50) NOT NULL PRIMARY KEY,
  name varchar(100) NOT NULL DEFAULT '',
  tel varchar(50) NOT NULL DEFAULT '',
  email varchar(100) NOT NULL DEFAULT '',
  seesee varchar(50) NOT NULL DEFAULT '',
  remarks varchar(500) NOT NULL DEFAULT '',
  seeestablishdate date NULL
) DEFAULT CHARSET=utf8mb4;

-- 客户自动分配：paramvalue 为参与分配的用户名（逗号分隔），空为不分配
INSERT INTO common_parameter(paramkey,paramgroup,paramname,paramvalue) VALUES ('cusautoassign','cusautoassign','客户自动分配','');

-- == 计划、通知、提醒、消息、工作计划（issue 5） ==
CREATE TABLE notice (
  id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name varchar(200) NOT NULL DEFAULT '',
  tel varchar(50) NOT NULL DEFAULT '',
  `TYPE` varchar(50) NOT NULL DEFAULT '',
  Content text NULL,
  establishdate date NULL,
  ISSTOP int NOT NULL DEFAULT 0,
  IsRelease int NOT NULL DEFAULT 1,
  ReleaseDate datetime NULL,
  isShow char(1) NOT NULL DEFAULT 'Y',
  cmain varchar(50) NOT NULL DEFAULT '',
  username varchar(50) NOT NULL DEFAULT '',
  datecreated datetime NULL
) DEFAULT CHARSET=utf8mb4;
-- 给定 SQL 也把这张表写作 Notice（原库表名不分大小写）
CREATE VIEW Notice AS SELECT * FROM notice;

CREATE TABLE workplan (
  id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  title varchar(200) NOT NULL DEFAULT '',
  plandate date NULL,
  content text NULL,
  username varchar(50) NOT NULL DEFAULT '',
  datecreated datetime NULL
) DEFAULT CHARSET=utf8mb4;

-- == 短信与邮件（issue 6） ==
INSERT INTO t_u_sysparameter(`Key`,`IndexKey`,`Value`) VALUES ('SmsServiceUrl','sms','http://127.0.0.1:18006/sms');

CREATE TABLE sms_send (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  mobile varchar(50) NOT NULL DEFAULT '',
  content varchar(1000) NOT NULL DEFAULT '',
  state varchar(20) NOT NULL DEFAULT '',
  username varchar(50) NOT NULL DEFAULT '',
  sendtime datetime NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE sms_template (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  title varchar(100) NOT NULL DEFAULT '',
  content varchar(1000) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE email_send (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  toaddress varchar(1000) NOT NULL DEFAULT '',
  subject varchar(200) NOT NULL DEFAULT '',
  content text NULL,
  state varchar(20) NOT NULL DEFAULT '',
  username varchar(50) NOT NULL DEFAULT '',
  sendtime datetime NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE email_setting (
  tid int NOT NULL PRIMARY KEY,
  smtpserver varchar(100) NOT NULL DEFAULT '',
  smtpport int NOT NULL DEFAULT 25,
  account varchar(100) NOT NULL DEFAULT '',
  password varchar(100) NOT NULL DEFAULT '',
  enablessl int NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- == 电话录音（issue 7） ==
-- 通话记录（电话录音窗体写入；datasys 为 PD 来电、RD 其他）
CREATE TABLE tel_record (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  mainkey varchar(50) NOT NULL DEFAULT '',
  regdate varchar(20) NOT NULL DEFAULT '',
  memberid varchar(50) NOT NULL DEFAULT '',
  username varchar(50) NOT NULL DEFAULT '',
  datasys varchar(10) NOT NULL DEFAULT '',
  usergroup varchar(50) NOT NULL DEFAULT '',
  cf01 varchar(50) NOT NULL DEFAULT '' COMMENT '电话号码',
  cf02 varchar(20) NOT NULL DEFAULT '' COMMENT '挂机时间',
  cf03 varchar(10) NOT NULL DEFAULT '' COMMENT '线路',
  cf04 varchar(20) NOT NULL DEFAULT '' COMMENT '接通时间',
  cf05 varchar(20) NOT NULL DEFAULT '' COMMENT '通话时长（秒）',
  cf06 varchar(200) NOT NULL DEFAULT '' COMMENT '录音文件',
  cf07 varchar(20) NOT NULL DEFAULT '' COMMENT '来电时间',
  cf08 varchar(10) NOT NULL DEFAULT '' COMMENT '标志',
  cf09 varchar(50) NOT NULL DEFAULT '' COMMENT '归属地',
  cf10 varchar(20) NOT NULL DEFAULT '' COMMENT '是否有效',
  cf11 varchar(500) NOT NULL DEFAULT '' COMMENT '通话结果',
  cf12 varchar(100) NOT NULL DEFAULT '' COMMENT '客户名称'
) DEFAULT CHARSET=utf8mb4;

-- 号码归属地：固话按区号，手机按号段（取最长相符前缀）
CREATE TABLE mobilearea (
  prefix varchar(20) NOT NULL PRIMARY KEY,
  area varchar(50) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

INSERT INTO mobilearea(prefix,area) VALUES
('010','北京'),('021','上海'),('022','天津'),('023','重庆'),('020','广东广州'),('0755','广东深圳'),('025','江苏南京'),
('0571','浙江杭州'),('027','湖北武汉'),('028','四川成都'),('029','陕西西安'),('024','辽宁沈阳'),('0731','湖南长沙'),
('0531','山东济南'),('0371','河南郑州'),('0311','河北石家庄'),('0351','山西太原'),('0471','内蒙古呼和浩特'),('0431','吉林长春'),
('0451','黑龙江哈尔滨'),('0551','安徽合肥'),('0591','福建福州'),('0791','江西南昌'),('0771','广西南宁'),('0898','海南海口'),
('0851','贵州贵阳'),('0871','云南昆明'),('0891','西藏拉萨'),('0931','甘肃兰州'),('0971','青海西宁'),('0951','宁夏银川'),('0991','新疆乌鲁木齐'),
('134','中国移动'),('135','中国移动'),('136','中国移动'),('137','中国移动'),('138','中国移动'),('139','中国移动'),('147','中国移动'),
('150','中国移动'),('151','中国移动'),('152','中国移动'),('157','中国移动'),('158','中国移动'),('159','中国移动'),('178','中国移动'),
('182','中国移动'),('183','中国移动'),('184','中国移动'),('187','中国移动'),('188','中国移动'),('198','中国移动'),
('130','中国联通'),('131','中国联通'),('132','中国联通'),('155','中国联通'),('156','中国联通'),('166','中国联通'),('176','中国联通'),
('185','中国联通'),('186','中国联通'),('133','中国电信'),('153','中国电信'),('173','中国电信'),('177','中国电信'),('180','中国电信'),
('181','中国电信'),('189','中国电信'),('199','中国电信');

-- 电话录音模块：分组编码为 BTEMP_DEFINE_TRECORD001 时主窗体打开录音窗体，工具栏加“外显电话”
INSERT INTO common_parameter(paramkey,paramgroup,paramcode,paramname,paramvalue) VALUES ('param_group','BTEMP_DEFINE_TRECORD001','g10','tsbtel','电话录音');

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
-- 左侧标签按钮：WNGroup 的 paramgroup 以“,”列出 wncode；wncode 即 MainForm.SelectTabPage 的页名（Btab.. 为自定义表）
CREATE TABLE define_sysbutton (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sysname varchar(100) NOT NULL DEFAULT '',
  wncode varchar(100) NOT NULL DEFAULT '',
  wnname varchar(100) NOT NULL DEFAULT '',
  wnimage varchar(100) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

INSERT INTO define_sysbutton(sysname,wncode,wnname) SELECT 'temp_definename_sysparam003',c,n FROM (
  SELECT '自定义1' c,'系统首页' n UNION ALL SELECT '自定义2','销售登记' UNION ALL SELECT '全部客户','全部客户'
  UNION ALL SELECT '计划系统','计划系统' UNION ALL SELECT '工作计划','工作计划' UNION ALL SELECT '消息中心','消息中心'
  UNION ALL SELECT '短信中心','短信中心' UNION ALL SELECT '邮件中心','邮件中心'
  UNION ALL SELECT '销售流程','销售流程' UNION ALL SELECT '销售分析','销售分析' UNION ALL SELECT '客户统计','客户统计'
  UNION ALL SELECT '销售统计','销售统计' UNION ALL SELECT '业绩统计','业绩统计'
  UNION ALL SELECT '进销存','进销存' UNION ALL SELECT '入库单','入库单' UNION ALL SELECT '出库单','出库单'
  UNION ALL SELECT '报价单','报价单' UNION ALL SELECT '订单','订单' UNION ALL SELECT '订单查询','订单查询'
  UNION ALL SELECT '进货单','进货单' UNION ALL SELECT '采购','采购' UNION ALL SELECT '销售','销售'
  UNION ALL SELECT '借出单','借出单' UNION ALL SELECT '借入单','借入单' UNION ALL SELECT '样品单','样品单'
  UNION ALL SELECT '自定义','自定义表' UNION ALL SELECT '文章管理','文章管理' UNION ALL SELECT 'Btabsinglerel001','客户关联表'
  UNION ALL SELECT 'temp_definename_typetable002','自定义单据' UNION ALL SELECT '共享资料','共享资料') b;

-- 模块分组（工具栏自右向左按表的倒序显示，最后一行在最左，登录后先打开）；CFGroup、files 等只作模块标记
INSERT INTO common_parameter(paramkey,paramgroup,paramcode,paramname,paramvalue) VALUES
('param_group','files,共享资料','g09','tsbfiles','共享资料'),
('param_group','自定义,文章管理,Btabsinglerel001,temp_definename_typetable002','g08','tsbdefine','自定义表'),
('param_group','Btab21JXCStore,采购,销售,借出单,借入单,样品单','g07','tsbbuy','采购销售'),
('param_group','Btab21JXCStore,进销存,入库单,出库单,报价单,订单,订单查询,进货单','g06','tsbjxc','进销存'),
('param_group','tab0Saleflow,销售流程,销售分析,客户统计,销售统计,业绩统计','g05','tsbsale','销售管理'),
('param_group','Btab11CallH,短信中心,Internet,邮件中心','g04','tsbsms','短信邮件'),
('param_group','Btab20Plan,计划系统,workreport,工作计划,消息中心','g03','tsbplan','计划任务'),
('param_group','Btab01Customer,全部客户,SeecustomerGroup,CFGroup','g02','tsbcustomer','客户管理'),
('param_group','自定义1,自定义2','g01','tsbhome','首页');

-- 共享资料的存放目录（空为程序目录下的 files）
INSERT INTO common_parameter(paramkey,paramgroup,paramname,paramvalue,editable) VALUES ('param_file','file_path','共享目录','','1');

-- 自定义表的字段（FormColumn 编辑，UCList 按 isshow、sortid 显示）
CREATE TABLE temp_definename_column001 (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tablename varchar(100) NOT NULL DEFAULT '',
  fieldname varchar(100) NOT NULL DEFAULT '',
  fieldtext varchar(100) NOT NULL DEFAULT '',
  isshow int NOT NULL DEFAULT 1,
  sortid int NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

INSERT INTO temp_definename_column001(tablename,fieldname,fieldtext,sortid) VALUES
('temp_definename_typetable001','f1','名称',1),('temp_definename_typetable001','f2','内容',2),
('temp_definename_typetable002','f1','单号',1),('temp_definename_typetable002','f2','说明',2),
('temp_definename_typetable004','f1','标题',1),('temp_definename_typetable004','f2','正文',2),
('temp_definename_singlerel001','f1','事项',1),('temp_definename_singlerel001','f2','说明',2);

-- 自定义表：tid、关联客户 kh_seeid，其余为字段表中的字段
CREATE TABLE temp_definename_typetable001 (tid int NOT NULL AUTO_INCREMENT PRIMARY KEY, kh_seeid varchar(50) NOT NULL DEFAULT '',
  f1 varchar(500) NOT NULL DEFAULT '', f2 varchar(500) NOT NULL DEFAULT '') DEFAULT CHARSET=utf8mb4;
CREATE TABLE temp_definename_typetable002 LIKE temp_definename_typetable001;
CREATE TABLE temp_definename_typetable004 LIKE temp_definename_typetable001;
CREATE TABLE temp_definename_singlerel001 LIKE temp_definename_typetable001;

-- 共享资料
CREATE TABLE fileupload (
  tid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  filename varchar(200) NOT NULL DEFAULT '',
  filepath varchar(500) NOT NULL DEFAULT '',
  filesize bigint NOT NULL DEFAULT 0,
  username varchar(50) NOT NULL DEFAULT '',
  uploadtime datetime NULL
) DEFAULT CHARSET=utf8mb4;


-- == 主窗体与简洁窗体（issue 10） ==
-- 电话录音模块页：MainForm 把 BTEMP_DEFINE_TRECORD001 打开为同名自定义表，即通话记录
CREATE VIEW btemp_define_trecord001 AS SELECT * FROM tel_record;
INSERT INTO temp_definename_column001(tablename,fieldname,fieldtext,sortid) SELECT 'btemp_define_trecord001',COLUMN_NAME,COLUMN_COMMENT,ORDINAL_POSITION
FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND TABLE_NAME='tel_record' AND COLUMN_NAME LIKE 'cf%';
