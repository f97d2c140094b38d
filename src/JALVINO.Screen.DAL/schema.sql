-- JALVINO 大屏数据库结构（SQLite）
-- parameter 中的设置：hq_name 总部名称，is_hq 为 1 时本系统为总部，ST 为初始化记录
CREATE TABLE branch (ch_branchno TEXT PRIMARY KEY, vch_branchname TEXT, vch_areaname TEXT);
CREATE TABLE screen_user (vch_username TEXT PRIMARY KEY, vch_password TEXT);
CREATE TABLE parameter (vch_key TEXT PRIMARY KEY, vch_value TEXT);
CREATE TABLE register (RegisterKey TEXT, RegisterCode TEXT, appid TEXT, dongleId TEXT, serialNo TEXT);
CREATE TABLE screen_info (ch_screenno TEXT PRIMARY KEY, vch_screenname TEXT, ch_branchno TEXT);
CREATE TABLE screen_advertising (int_flowid INTEGER PRIMARY KEY AUTOINCREMENT, ch_screenno TEXT, vch_url TEXT);
CREATE TABLE dish_series (ch_seriesno TEXT PRIMARY KEY, vch_seriesname TEXT);
CREATE TABLE dish_type (ch_typeno TEXT PRIMARY KEY, vch_typename TEXT, ch_seriesno TEXT);
CREATE TABLE dish (ch_dishno TEXT PRIMARY KEY, vch_dishname TEXT, ch_typeno TEXT);
CREATE TABLE dish_out (ch_dishno TEXT PRIMARY KEY);
CREATE TABLE sales (ch_branchno TEXT, ch_dishno TEXT, num_qty REAL, num_amount REAL, dt_date TEXT);
CREATE TABLE member_recharge (ch_branchno TEXT, vch_membertype TEXT, num_amount REAL, dt_date TEXT);
