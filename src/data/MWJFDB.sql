-- Schema and seed rows of data\MWJFDB.mdb (SQLite, opened through the Jet stand-in in stubs/Jet).
-- Logins (level / password): 操作员 / 111, 管理员 / 222, 维护员 / 333.
-- Declared types as Mono.Data.Sqlite maps them: int -> Int32, money -> Decimal, datetime -> DateTime, text -> String.

CREATE TABLE t_loginuser(user_id int PRIMARY KEY, user_name text, user_level text, pass_word text);
INSERT INTO t_loginuser VALUES(1,'操作员','操作员','111'),(2,'管理员','管理员','222'),(3,'维护员','维护员','333');

CREATE TABLE t_system(id text PRIMARY KEY, set_value text);
INSERT INTO t_system VALUES('ip0','127.0.0.1'),('ip1',''),('ip2',''),('ip3',''),('ip4',''),('ip5',''),('ip6',''),('ip7',''),
	('serverport','6001'),('clientport','6002'),('SaveBillTime','0'),('SaveBillTimeDate','2015-01-01'),
	('UserAutoDownDate','Y'),('LastDownTime','2015-01-01'),('DownDateTime','07:00:00'),('sqorder','时间(升序)'),
	('每月结算日','1'),('付讫清零','0'),('打印单据','0');

CREATE TABLE t_max_value(Max_Name text PRIMARY KEY, max_value int);

CREATE TABLE t_dept(dept_id int PRIMARY KEY, dept_name text, parent_dept int, remark text);
INSERT INTO t_dept VALUES(0,'本单位',-1,'');

CREATE TABLE t_user(user_id int PRIMARY KEY, user_name text, dept_id int NOT NULL, tel1 text, tel2 text, tel3 text, tel4 text,
	deposit_amount money DEFAULT 0, allow_amount money DEFAULT 0, pay_type text, rent money DEFAULT 0, new_rent money DEFAULT 0,
	lx_rent money DEFAULT 0, normal_id int NOT NULL, normal_level text, delete_id int NOT NULL, delete_level text,
	last_paydate text, is_free text, remark text);

CREATE TABLE t_right(right_id int PRIMARY KEY, right_name text NOT NULL, right00 text, right01 text, right10 text, right11 text,
	right20 text, right21 text, right30 text, right31 text, right40 text, right41 text, right50 text, right51 text,
	right60 text, right61 text, right70 text, right71 text);
INSERT INTO t_right VALUES(1,'普通','级别0','级别0','级别0','级别0','级别0','级别0','级别0','级别0',
	'级别0','级别0','级别0','级别0','级别0','级别0','级别0','级别0');

CREATE TABLE t_userlog(operid text, opername text, user_id text, opertime datetime, operremark text);

CREATE TABLE t_YJ(userID text, userName text, befpay_amount money, pay_amount money, pay_way text, pay_time datetime);

CREATE TABLE t_feetype(fee_type int PRIMARY KEY, fee_name text);
INSERT INTO t_feetype VALUES(0,'国际'),(1,'国内'),(2,'郊县'),(3,'信息'),(4,'市话'),(5,'移动'),(6,'港澳台'),(7,'IP'),(8,'本局'),
	(9,'呼入'),(10,'未通或免费');

CREATE TABLE t_fee(ID int PRIMARY KEY, fee_code int NOT NULL, fee_type int NOT NULL, area_code varchar(20), area_name varchar(30),
	first_price money NOT NULL, first_time int NOT NULL, price money NOT NULL, time_long int NOT NULL, poundage money NOT NULL,
	extra_fee money NOT NULL, extra_time money NOT NULL, discount_mode int NOT NULL);
WITH c(n) AS (VALUES(0),(1),(2),(3)),
	f(i,code,name,type,fp,ft,p,t) AS (VALUES(1,'00','国际长途',0,8,60,8,60),(2,'0','国内长途',1,0.7,60,0.7,60),
	(3,'(默认移动)','移动电话',5,0.2,180,0.1,60),(4,'(默认郊县)','郊县',2,0.3,60,0.3,60),(5,'(默认信息)','信息台',3,0.5,60,0.5,60),
	(6,'(默认IP)','IP电话',7,0.3,60,0.3,60),(7,'(IP市话)','IP市话',4,0.2,180,0.1,60),(8,'(默认市话)','市话',4,0.2,180,0.1,60),
	(9,'(默认呼入)','呼入',9,0,60,0,60),(10,'(默认本局)','本局',8,0,60,0,60))
INSERT INTO t_fee SELECT n*10+i,n,type,code,name,fp,ft,p,t,0,0,0,0 FROM c,f;

CREATE TABLE t_discount(fee_code int, discount int, seq_no int, begin_time text, end_time text, Normal_Rate int, Holiday_Rate int,
	PRIMARY KEY(fee_code,discount,seq_no));
WITH c(n) AS (VALUES(0),(1),(2),(3)), d(k) AS (VALUES(0),(1),(2),(3),(4),(5),(6),(7)),
	s(q,b,e) AS (VALUES(0,'00:00:00','07:59:59'),(1,'08:00:00','17:59:59'),(2,'18:00:00','23:59:59'))
INSERT INTO t_discount SELECT n,k,q,b,e,100,100 FROM c,d,s;

CREATE TABLE t_holiday(fee_code int, discount int, holiday text, remark text, PRIMARY KEY(fee_code,discount,holiday));

CREATE TABLE t_systemdiscount(fee_code int, value_id text, set_data text);
WITH c(n) AS (VALUES(0),(1),(2),(3)), v(id,val) AS (VALUES('周六折价','0'),('周日折价','0'),('本局计费','0'),('本局单一费率','1'),
	('IP电话','0'),('呼入计费','0'),('精确到分','0'),('IP字头',''))
INSERT INTO t_systemdiscount SELECT n,id,val FROM c,v;

CREATE TABLE t_bill(send_code text, send_date datetime, recv_code text, user_id int, user_name text, dept_id int, time_long int,
	bill_type int, area_name text, total_fee money, tel_fee money, poundage_fee money, extra_fee money, bill_kind int, modNum int,
	sendPortNo int, recvPortNo int, cardNo text, dutyType int, feeCode int, outDirect int, outSignal int, circuit int,
	ringTimelong int, fwpj int, temp3 text, temp4 text);
CREATE TABLE t_billrecv(send_code text, send_date datetime, recv_code text, user_id int, user_name text, dept_id int, time_long int,
	bill_type int, area_name text, total_fee money, tel_fee money, poundage_fee money, extra_fee money, bill_kind int, modNum int,
	sendPortNo int, recvPortNo int, cardNo text, dutyType int, feeCode int, outDirect int, outSignal int, circuit int,
	ringTimelong int, fwpj int, temp3 text, temp4 text);
CREATE TABLE t_bill_filter(send_code text, send_date datetime, recv_code text, user_id int, user_name text, dept_id int, time_long int,
	bill_type int, area_name text, total_fee money, tel_fee money, poundage_fee money, extra_fee money, bill_kind int, modNum int,
	sendPortNo int, recvPortNo int, cardNo text, dutyType int, feeCode int, outDirect int, outSignal int, circuit int,
	ringTimelong int, fwpj int, temp3 text, temp4 text);

CREATE TABLE t_bill_filter_rule(CodeHead text NOT NULL, CodeLen int NOT NULL);
